/*
 * Maps one row of the wenarc payroll archive table onto an entity. Each column is a virtual
 * property carrying its column name, a display label and, for most numeric columns, a Range limit,
 * and each has an underscore-named twin that fails compilation if used. A nested request object
 * copies a chosen subset of columns from one instance to another, keyed by the Fields enum. The
 * context-aware constructor can blank every mapped string column, which the code-to-enum
 * properties at the end depend on because they call Trim on those strings. A lazily looked-up
 * PayrollEmployee link, shared with PreSave through two private fields, lets the saved
 * EmployeeReference follow whichever employee was assigned.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name in this attribute is repeated as a literal by GetTableName and
    /// GetDatabaseTableName, and neither method reads the attribute. Renaming the table therefore
    /// means changing all three places together, or the mapping and the name reported to the base
    /// class will disagree.
    /// </summary>
    [Table("wenarc")]
    [DebuggerDisplay("PayrollEeMainArchive [EmployeeReference={EmployeeReference}, TaxYearOfArchive={TaxYearOfArchive}]")]
    public class PayrollEeMainArchive : CoreModelClass
    {
        /// <summary>
        /// One member for each copyable column, numbered 0 to 132 in alphabetical order of member
        /// name. The copy request keys its include and exclude lists on these members, and Into
        /// holds exactly one guarded assignment per member. A new column is only copied if it gets
        /// both a member here and a matching assignment in Into.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Within this class the numeric values serve only as keys for List.Contains lookups in
            /// the copy request. Into walks its assignments in its own fixed order whatever the
            /// numbers are, so renumbering members changes nothing about which columns are copied.
            /// </summary>
            AbsenceDaysToDateThisPeriod = 0,
            Apprentice = 1,
            BenfTaxedToDateThisPeriod = 2,
            BenfTaxedToDateThisPeriodRevised = 3,
            CharityPaidToDateThisPeriod = 4,
            Class1aToDateThisPeriod = 5,
            Class1aToDateThisPeriodRevised = 6,
            /// <summary>
            /// DateCreated is the sq_crdate audit column and is distinct from RecordCreationDate,
            /// which maps to datecreated and has no member here. Listing DateCreated in WithFields
            /// or ExceptFields therefore never affects RecordCreationDate.
            /// </summary>
            DateCreated = 7,
            DateLastAmended = 8,
            DeptCcAsAtEoy = 9,
            DirDateOfAppoint = 10,
            DirDateOfAppointRevised = 11,
            Director = 12,
            DirectorRevised = 13,
            DirectorStatus = 14,
            DirectorStatusRevised = 15,
            DirStartPeriod = 16,
            DirStartPeriodRevised = 17,
            EmployeeNiToDateThisPeriod = 18,
            /// <summary>
            /// Copying EmployeeReference through this member moves only the string. It does not
            /// touch the target's cached PayrollEmployee link, and PreSave on the target may later
            /// replace the copied value with the reference of an employee assigned to that target.
            /// </summary>
            EmployeeReference = 19,
            EmployerNiToDateThisPeriod = 20,
            FlexNonTaxPaymentRevised = 21,
            FlexPension = 22,
            FlexPensionRevised = 23,
            /// <summary>
            /// Only the Revised form exists for this column and for FlexNonTaxPaymentRevised.
            /// Neither has an un-revised partner property, so there is no plain FlexTaxablePayment
            /// member to include or exclude.
            /// </summary>
            FlexTaxablePaymentRevised = 24,
            FreeportRelief = 25,
            GrossPayToDateThisPeriod = 26,
            GroupAtEoy = 27,
            HolidayIndicator = 28,
            HoursWorked = 29,
            HoursWorkedRevised = 30,
            IrregularPayment = 31,
            IrregularPaymentRevised = 32,
            IzenrRelief = 33,
            LeaveDate = 34,
            LeaveDateRevised = 35,
            LeaverPeriod = 36,
            LeaverPeriodRevised = 37,
            LeaverStatus = 38,
            LeaverStatusRevised = 39,
            NetPayPenToDateThisPeriod = 40,
            NetPayPenToDateThisPeriodRevised = 41,
            NiableEarningsToDateThisPeriod = 42,
            NiAdjustedThisTaxYear = 43,
            NiCategory = 44,
            NotNetPayPenToDateThisPeriod = 45,
            NotNetPayPenToDateThisPeriodRevised = 46,
            OccPensionOrAnn = 47,
            OccPensionOrAnnRevised = 48,
            OffPayrollWorker = 49,
            OffPayrollWorkerRevised = 50,
            P46StarterDecStatus = 51,
            /// <summary>
            /// PayFrequency is copied as its raw code string. The derived PayFrequencyEnum and
            /// PayFrequencyDisplayText on the target then follow from the copied code without being
            /// listed themselves.
            /// </summary>
            PayFrequency = 52,
            PaymAfterLeaving = 53,
            PaymAfterLeavingRevised = 54,
            PayrollGroup = 55,
            PensionablePayToDateThisPeriod = 56,
            PensionablePayToDateThisPeriodRevised = 57,
            PensionCommLumpSum = 58,
            /// <summary>
            /// This member and StandAloneLumpSumRevision end in Revision rather than Revised,
            /// matching their property names exactly. Code that builds member names by appending
            /// Revised will not find them.
            /// </summary>
            PensionCommLumpSumRevision = 59,
            PensionDeathBenf = 60,
            PensionDeathBenfRevised = 61,
            PensionIllHealth = 62,
            PensionIllHealthRevised = 63,
            PensionPaymentNonInd = 64,
            PensionPaymentNonIndRevised = 65,
            PostgradLoan = 66,
            PostgradLoanRevised = 67,
            PostgradLoanToDateThisPeriod = 68,
            PostgradLoanToDateThisPeriodRevised = 69,
            PreviousEmpP45Status = 70,
            PreviousEmpTaxblPay = 71,
            PreviousEmpTaxblPayRevised = 72,
            PreviousEmpTaxPaid = 73,
            PreviousEmpTaxPaidRevised = 74,
            ProfileAsAtEoy = 75,
            RecordRevised = 76,
            /// <summary>
            /// RecordStatus is the only one of the three housekeeping columns (creation date,
            /// modified date, state) with a member here. A copy therefore carries the source's
            /// state, but the target keeps its own RecordCreationDate and RecordLastModifiedDate.
            /// </summary>
            RecordStatus = 77,
            SapToDateThisPeriod = 78,
            SapToDateThisPeriodRevised = 79,
            ShppAdoptToDateThisPeriod = 80,
            ShppAdoptToDateThisPeriodRevised = 81,
            ShppBirthToDateThisPeriod = 82,
            ShppBirthToDateThisPeriodRevised = 83,
            SmpToDateThisPeriod = 84,
            SmpToDateThisPeriodRevised = 85,
            SncpToDateThisPeriod = 86,
            SncpToDateThisPeriodRevised = 87,
            SpbpToDateThisPeriod = 88,
            SpbpToDateThisPeriodRevised = 89,
            SppAdoptToDateThisPeriod = 90,
            SppAdoptToDateThisPeriodRevised = 91,
            SppBirthToDateThisPeriod = 92,
            SppBirthToDateThisPeriodRevised = 93,
            SspDaysToDateThisPeriod = 94,
            SspToDateThisPeriod = 95,
            StandAloneLumpSum = 96,
            StandAloneLumpSumRevision = 97,
            StartDate = 98,
            StarterAnnPension = 99,
            StarterEeaOrCommon = 100,
            StarterEpm6 = 101,
            StarterRecBereaved = 102,
            StudentLoanPlan1 = 103,
            StudentLoanPlan1Revised = 104,
            StudentLoanPlan2 = 105,
            StudentLoanPlan2Revised = 106,
            StudentLoanPlan4 = 107,
            StudentLoanPlan4Revised = 108,
            StudentLoanToDateThisPeriod = 109,
            StudentLoanToDateThisPeriodRevised = 110,
            TaxblePyToDateThisPeriod = 111,
            TaxblePyToDateThisPeriodRevised = 112,
            TaxCode = 113,
            TaxCodeRevised = 114,
            TaxPaidToDateThisPeriod = 115,
            TaxPaidToDateThisPeriodRevised = 116,
            TaxStatus = 117,
            TaxStatusRevised = 118,
            /// <summary>
            /// Together with EmployeeReference, this is the pair shown by the class's
            /// DebuggerDisplay. An unfiltered copy gives source and target the same pair, so in a
            /// debugger the two look identical until one of them is changed.
            /// </summary>
            TaxYearOfArchive = 119,
            TaxYearRevised = 120,
            TimeCreated = 121,
            TimeLastAmended = 122,
            TotalHolidayDays = 123,
            /// <summary>
            /// The TrivComm A, B and C members are decimal amounts, while TrivCommPensionRevised is
            /// a bool. All four exist only in revised form.
            /// </summary>
            TrivCommARevised = 124,
            TrivCommBRevised = 125,
            TrivCommCRevised = 126,
            TrivCommPensionRevised = 127,
            UserCreated = 128,
            UserLastAmended = 129,
            VeteranFirstDay = 130,
            Week1Month1 = 131,
            /// <summary>
            /// This is the last member, 132, and the last assignment in Into, which gives 133
            /// fields in all. A count of 133 is what an unfiltered copy with no exclusions touches.
            /// </summary>
            Week1Month1Revised = 132,
        }

        /// <summary>
        /// Collects copy options against a fixed source entity and applies them on demand. Source
        /// values are read when Into runs, not when the request is built, so edits made to the
        /// source between CopyRecord and Into are included in the copy.
        /// </summary>
        public class PayrollEeMainArchiveCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value, set once by the constructor and never replaced. It
            /// must not be null, because Into and AsPayrollEeMainArchive read its properties and
            /// ParentContext without a check.
            /// </summary>
            private PayrollEeMainArchive ParentEntity { get; set; }
            private PayrollEeMainArchive TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means every field is eligible. Once it holds any member, only the
            /// listed fields are eligible. It starts empty, so a request with no WithFields call
            /// copies every field that is not excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion is checked first in each condition of Into, so a field named both here and
            /// in IncludedFields is not copied. Starts empty, meaning nothing is excluded.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Stores the source only. No values are read and no lists are touched until Into is
            /// called.
            /// </summary>
            public PayrollEeMainArchiveCopyRecordRequest(PayrollEeMainArchive entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The required first parameter means this call can never leave the include list empty,
            /// which would otherwise mean copy everything. Returns this request so further calls
            /// and the final copy can be chained.
            /// </summary>
            public PayrollEeMainArchiveCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Builds a fresh list from the params array, replacing any list from an earlier
                // WithFields call rather than adding to it. For example, WithFields(TaxCode)
                // followed by WithFields(TaxStatus) leaves only TaxStatus eligible.
                this.IncludedFields = fields.ToList();
                // The first argument is appended after the params entries. WithFields(TaxCode,
                // TaxStatus) yields the list [TaxStatus, TaxCode]. Order within the list has no
                // effect, because Into only asks whether a member is present, and Into then copies
                // those two of the 133 columns.
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Mirrors WithFields for the exclusion list, with the same required first field and
            /// the same chaining. Exclusions apply whether or not WithFields was also called.
            /// </summary>
            public PayrollEeMainArchiveCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusion list, so two ExceptFields calls do not
                // accumulate. Only the fields named in the last call stay excluded.
                this.ExcludedFields = fields.ToList();
                // Example: ExceptFields(RecordStatus) with no WithFields call copies 132 of the
                // 133 fields. The target keeps its own RecordStatus, for instance the 1 set by
                // SetDefaultValues.
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Runs 133 independent checks, one per Fields member. Each copies when the field is
            /// not excluded and either no include list was given or the field is in it. Properties
            /// with no Fields member are left as the target had them: RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, ParentContext, the foreign-key string and the navigation
            /// properties. The target is changed in place, and if target is null the first
            /// assignment that runs throws NullReferenceException.
            /// </summary>
            public void Into(PayrollEeMainArchive template)
            {
                // Worked case for the shared condition: with ExceptFields(Apprentice) and no
                // WithFields, this check passes (not excluded, include list empty) and the next
                // one fails on the exclusion. With WithFields(Apprentice), this check fails
                // because the non-empty include list lacks AbsenceDaysToDateThisPeriod.
                if (!ExcludedFields.Contains(Fields.AbsenceDaysToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AbsenceDaysToDateThisPeriod)))
                    template.AbsenceDaysToDateThisPeriod = ParentEntity.AbsenceDaysToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.Apprentice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Apprentice)))
                    template.Apprentice = ParentEntity.Apprentice;

                if (!ExcludedFields.Contains(Fields.BenfTaxedToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxedToDateThisPeriod)))
                    template.BenfTaxedToDateThisPeriod = ParentEntity.BenfTaxedToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.BenfTaxedToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxedToDateThisPeriodRevised)))
                    template.BenfTaxedToDateThisPeriodRevised = ParentEntity.BenfTaxedToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.CharityPaidToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CharityPaidToDateThisPeriod)))
                    template.CharityPaidToDateThisPeriod = ParentEntity.CharityPaidToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.Class1aToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aToDateThisPeriod)))
                    template.Class1aToDateThisPeriod = ParentEntity.Class1aToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.Class1aToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aToDateThisPeriodRevised)))
                    template.Class1aToDateThisPeriodRevised = ParentEntity.Class1aToDateThisPeriodRevised;

                // The sq_ audit columns (DateCreated, TimeCreated, UserCreated and the three
                // last-amended ones) are copied like any other field. An unfiltered copy therefore
                // carries the source's audit stamps; exclude them to keep the target's own.
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(Fields.DateLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmended)))
                    template.DateLastAmended = ParentEntity.DateLastAmended;

                if (!ExcludedFields.Contains(Fields.DeptCcAsAtEoy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeptCcAsAtEoy)))
                    template.DeptCcAsAtEoy = ParentEntity.DeptCcAsAtEoy;

                if (!ExcludedFields.Contains(Fields.DirDateOfAppoint) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirDateOfAppoint)))
                    template.DirDateOfAppoint = ParentEntity.DirDateOfAppoint;

                if (!ExcludedFields.Contains(Fields.DirDateOfAppointRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirDateOfAppointRevised)))
                    template.DirDateOfAppointRevised = ParentEntity.DirDateOfAppointRevised;

                // Director is a bool column separate from the DirectorStatus string. Copying one
                // does not copy the other, and DirectorStatusEnum reads only DirectorStatus.
                if (!ExcludedFields.Contains(Fields.Director) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Director)))
                    template.Director = ParentEntity.Director;

                if (!ExcludedFields.Contains(Fields.DirectorRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorRevised)))
                    template.DirectorRevised = ParentEntity.DirectorRevised;

                // The raw status code is copied, so DirectorStatusEnum and
                // DirectorStatusDisplayText on the target report the same value as on the source
                // once this runs.
                if (!ExcludedFields.Contains(Fields.DirectorStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorStatus)))
                    template.DirectorStatus = ParentEntity.DirectorStatus;

                if (!ExcludedFields.Contains(Fields.DirectorStatusRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorStatusRevised)))
                    template.DirectorStatusRevised = ParentEntity.DirectorStatusRevised;

                if (!ExcludedFields.Contains(Fields.DirStartPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirStartPeriod)))
                    template.DirStartPeriod = ParentEntity.DirStartPeriod;

                if (!ExcludedFields.Contains(Fields.DirStartPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirStartPeriodRevised)))
                    template.DirStartPeriodRevised = ParentEntity.DirStartPeriodRevised;

                if (!ExcludedFields.Contains(Fields.EmployeeNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeNiToDateThisPeriod)))
                    template.EmployeeNiToDateThisPeriod = ParentEntity.EmployeeNiToDateThisPeriod;

                // Only the reference string moves here. If the target already had PayrollEmployee
                // assigned, the target's PreSave will overwrite this copied value with that
                // employee's reference.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.EmployerNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerNiToDateThisPeriod)))
                    template.EmployerNiToDateThisPeriod = ParentEntity.EmployerNiToDateThisPeriod;

                // Each Revised column is copied by its own check, independent of any un-revised
                // partner. Including only TaxCode, for example, leaves TaxCodeRevised on the
                // target unchanged.
                if (!ExcludedFields.Contains(Fields.FlexNonTaxPaymentRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexNonTaxPaymentRevised)))
                    template.FlexNonTaxPaymentRevised = ParentEntity.FlexNonTaxPaymentRevised;

                if (!ExcludedFields.Contains(Fields.FlexPension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexPension)))
                    template.FlexPension = ParentEntity.FlexPension;

                if (!ExcludedFields.Contains(Fields.FlexPensionRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexPensionRevised)))
                    template.FlexPensionRevised = ParentEntity.FlexPensionRevised;

                if (!ExcludedFields.Contains(Fields.FlexTaxablePaymentRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexTaxablePaymentRevised)))
                    template.FlexTaxablePaymentRevised = ParentEntity.FlexTaxablePaymentRevised;

                if (!ExcludedFields.Contains(Fields.FreeportRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeportRelief)))
                    template.FreeportRelief = ParentEntity.FreeportRelief;

                if (!ExcludedFields.Contains(Fields.GrossPayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrossPayToDateThisPeriod)))
                    template.GrossPayToDateThisPeriod = ParentEntity.GrossPayToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.GroupAtEoy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupAtEoy)))
                    template.GroupAtEoy = ParentEntity.GroupAtEoy;

                if (!ExcludedFields.Contains(Fields.HolidayIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayIndicator)))
                    template.HolidayIndicator = ParentEntity.HolidayIndicator;

                if (!ExcludedFields.Contains(Fields.HoursWorked) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoursWorked)))
                    template.HoursWorked = ParentEntity.HoursWorked;

                if (!ExcludedFields.Contains(Fields.HoursWorkedRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoursWorkedRevised)))
                    template.HoursWorkedRevised = ParentEntity.HoursWorkedRevised;

                if (!ExcludedFields.Contains(Fields.IrregularPayment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IrregularPayment)))
                    template.IrregularPayment = ParentEntity.IrregularPayment;

                if (!ExcludedFields.Contains(Fields.IrregularPaymentRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IrregularPaymentRevised)))
                    template.IrregularPaymentRevised = ParentEntity.IrregularPaymentRevised;

                if (!ExcludedFields.Contains(Fields.IzenrRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IzenrRelief)))
                    template.IzenrRelief = ParentEntity.IzenrRelief;

                // Nullable dates are copied as they are, including null. A source with no
                // LeaveDate clears any LeaveDate the target had.
                if (!ExcludedFields.Contains(Fields.LeaveDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaveDate)))
                    template.LeaveDate = ParentEntity.LeaveDate;

                if (!ExcludedFields.Contains(Fields.LeaveDateRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaveDateRevised)))
                    template.LeaveDateRevised = ParentEntity.LeaveDateRevised;

                if (!ExcludedFields.Contains(Fields.LeaverPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaverPeriod)))
                    template.LeaverPeriod = ParentEntity.LeaverPeriod;

                if (!ExcludedFields.Contains(Fields.LeaverPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaverPeriodRevised)))
                    template.LeaverPeriodRevised = ParentEntity.LeaverPeriodRevised;

                // LeaverStatus and LeaverStatusRevised are copied separately. Each drives its own
                // enum and display-text property on the target.
                if (!ExcludedFields.Contains(Fields.LeaverStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaverStatus)))
                    template.LeaverStatus = ParentEntity.LeaverStatus;

                if (!ExcludedFields.Contains(Fields.LeaverStatusRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaverStatusRevised)))
                    template.LeaverStatusRevised = ParentEntity.LeaverStatusRevised;

                if (!ExcludedFields.Contains(Fields.NetPayPenToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetPayPenToDateThisPeriod)))
                    template.NetPayPenToDateThisPeriod = ParentEntity.NetPayPenToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.NetPayPenToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetPayPenToDateThisPeriodRevised)))
                    template.NetPayPenToDateThisPeriodRevised = ParentEntity.NetPayPenToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.NiableEarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiableEarningsToDateThisPeriod)))
                    template.NiableEarningsToDateThisPeriod = ParentEntity.NiableEarningsToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.NiAdjustedThisTaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjustedThisTaxYear)))
                    template.NiAdjustedThisTaxYear = ParentEntity.NiAdjustedThisTaxYear;

                if (!ExcludedFields.Contains(Fields.NiCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCategory)))
                    template.NiCategory = ParentEntity.NiCategory;

                if (!ExcludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod)))
                    template.NotNetPayPenToDateThisPeriod = ParentEntity.NotNetPayPenToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.NotNetPayPenToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenToDateThisPeriodRevised)))
                    template.NotNetPayPenToDateThisPeriodRevised = ParentEntity.NotNetPayPenToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.OccPensionOrAnn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OccPensionOrAnn)))
                    template.OccPensionOrAnn = ParentEntity.OccPensionOrAnn;

                if (!ExcludedFields.Contains(Fields.OccPensionOrAnnRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OccPensionOrAnnRevised)))
                    template.OccPensionOrAnnRevised = ParentEntity.OccPensionOrAnnRevised;

                if (!ExcludedFields.Contains(Fields.OffPayrollWorker) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OffPayrollWorker)))
                    template.OffPayrollWorker = ParentEntity.OffPayrollWorker;

                if (!ExcludedFields.Contains(Fields.OffPayrollWorkerRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OffPayrollWorkerRevised)))
                    template.OffPayrollWorkerRevised = ParentEntity.OffPayrollWorkerRevised;

                if (!ExcludedFields.Contains(Fields.P46StarterDecStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P46StarterDecStatus)))
                    template.P46StarterDecStatus = ParentEntity.P46StarterDecStatus;

                // A null PayFrequency on the source is copied as null. On the target that makes
                // PayFrequencyEnum and PayFrequencyDisplayText throw, since both call Trim on the
                // value.
                if (!ExcludedFields.Contains(Fields.PayFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayFrequency)))
                    template.PayFrequency = ParentEntity.PayFrequency;

                if (!ExcludedFields.Contains(Fields.PaymAfterLeaving) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymAfterLeaving)))
                    template.PaymAfterLeaving = ParentEntity.PaymAfterLeaving;

                if (!ExcludedFields.Contains(Fields.PaymAfterLeavingRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymAfterLeavingRevised)))
                    template.PaymAfterLeavingRevised = ParentEntity.PaymAfterLeavingRevised;

                if (!ExcludedFields.Contains(Fields.PayrollGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroup)))
                    template.PayrollGroup = ParentEntity.PayrollGroup;

                if (!ExcludedFields.Contains(Fields.PensionablePayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionablePayToDateThisPeriod)))
                    template.PensionablePayToDateThisPeriod = ParentEntity.PensionablePayToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.PensionablePayToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionablePayToDateThisPeriodRevised)))
                    template.PensionablePayToDateThisPeriodRevised = ParentEntity.PensionablePayToDateThisPeriodRevised;

                // PensionCommLumpSum pairs with PensionCommLumpSumRevision in the next check,
                // whose Fields member uses the same Revision spelling.
                if (!ExcludedFields.Contains(Fields.PensionCommLumpSum) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionCommLumpSum)))
                    template.PensionCommLumpSum = ParentEntity.PensionCommLumpSum;

                if (!ExcludedFields.Contains(Fields.PensionCommLumpSumRevision) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionCommLumpSumRevision)))
                    template.PensionCommLumpSumRevision = ParentEntity.PensionCommLumpSumRevision;

                if (!ExcludedFields.Contains(Fields.PensionDeathBenf) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionDeathBenf)))
                    template.PensionDeathBenf = ParentEntity.PensionDeathBenf;

                if (!ExcludedFields.Contains(Fields.PensionDeathBenfRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionDeathBenfRevised)))
                    template.PensionDeathBenfRevised = ParentEntity.PensionDeathBenfRevised;

                if (!ExcludedFields.Contains(Fields.PensionIllHealth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionIllHealth)))
                    template.PensionIllHealth = ParentEntity.PensionIllHealth;

                if (!ExcludedFields.Contains(Fields.PensionIllHealthRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionIllHealthRevised)))
                    template.PensionIllHealthRevised = ParentEntity.PensionIllHealthRevised;

                if (!ExcludedFields.Contains(Fields.PensionPaymentNonInd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPaymentNonInd)))
                    template.PensionPaymentNonInd = ParentEntity.PensionPaymentNonInd;

                if (!ExcludedFields.Contains(Fields.PensionPaymentNonIndRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPaymentNonIndRevised)))
                    template.PensionPaymentNonIndRevised = ParentEntity.PensionPaymentNonIndRevised;

                if (!ExcludedFields.Contains(Fields.PostgradLoan) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostgradLoan)))
                    template.PostgradLoan = ParentEntity.PostgradLoan;

                if (!ExcludedFields.Contains(Fields.PostgradLoanRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostgradLoanRevised)))
                    template.PostgradLoanRevised = ParentEntity.PostgradLoanRevised;

                if (!ExcludedFields.Contains(Fields.PostgradLoanToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostgradLoanToDateThisPeriod)))
                    template.PostgradLoanToDateThisPeriod = ParentEntity.PostgradLoanToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.PostgradLoanToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostgradLoanToDateThisPeriodRevised)))
                    template.PostgradLoanToDateThisPeriodRevised = ParentEntity.PostgradLoanToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.PreviousEmpP45Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmpP45Status)))
                    template.PreviousEmpP45Status = ParentEntity.PreviousEmpP45Status;

                if (!ExcludedFields.Contains(Fields.PreviousEmpTaxblPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmpTaxblPay)))
                    template.PreviousEmpTaxblPay = ParentEntity.PreviousEmpTaxblPay;

                if (!ExcludedFields.Contains(Fields.PreviousEmpTaxblPayRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmpTaxblPayRevised)))
                    template.PreviousEmpTaxblPayRevised = ParentEntity.PreviousEmpTaxblPayRevised;

                if (!ExcludedFields.Contains(Fields.PreviousEmpTaxPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmpTaxPaid)))
                    template.PreviousEmpTaxPaid = ParentEntity.PreviousEmpTaxPaid;

                if (!ExcludedFields.Contains(Fields.PreviousEmpTaxPaidRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmpTaxPaidRevised)))
                    template.PreviousEmpTaxPaidRevised = ParentEntity.PreviousEmpTaxPaidRevised;

                if (!ExcludedFields.Contains(Fields.ProfileAsAtEoy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfileAsAtEoy)))
                    template.ProfileAsAtEoy = ParentEntity.ProfileAsAtEoy;

                // RecordRevised is a bool flag separate from TaxYearRevised, the decimal code for
                // revision state. Both are copied independently.
                if (!ExcludedFields.Contains(Fields.RecordRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordRevised)))
                    template.RecordRevised = ParentEntity.RecordRevised;

                // Copies the state code as is. A source at 2 makes the target read back as
                // RecordStatusTypes.Deleted through RecordStatusType.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SapToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapToDateThisPeriod)))
                    template.SapToDateThisPeriod = ParentEntity.SapToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SapToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapToDateThisPeriodRevised)))
                    template.SapToDateThisPeriodRevised = ParentEntity.SapToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.ShppAdoptToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppAdoptToDateThisPeriod)))
                    template.ShppAdoptToDateThisPeriod = ParentEntity.ShppAdoptToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.ShppAdoptToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppAdoptToDateThisPeriodRevised)))
                    template.ShppAdoptToDateThisPeriodRevised = ParentEntity.ShppAdoptToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.ShppBirthToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppBirthToDateThisPeriod)))
                    template.ShppBirthToDateThisPeriod = ParentEntity.ShppBirthToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.ShppBirthToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppBirthToDateThisPeriodRevised)))
                    template.ShppBirthToDateThisPeriodRevised = ParentEntity.ShppBirthToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SmpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpToDateThisPeriod)))
                    template.SmpToDateThisPeriod = ParentEntity.SmpToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SmpToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpToDateThisPeriodRevised)))
                    template.SmpToDateThisPeriodRevised = ParentEntity.SmpToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SncpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpToDateThisPeriod)))
                    template.SncpToDateThisPeriod = ParentEntity.SncpToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SncpToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpToDateThisPeriodRevised)))
                    template.SncpToDateThisPeriodRevised = ParentEntity.SncpToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SpbpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpToDateThisPeriod)))
                    template.SpbpToDateThisPeriod = ParentEntity.SpbpToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SpbpToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpToDateThisPeriodRevised)))
                    template.SpbpToDateThisPeriodRevised = ParentEntity.SpbpToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SppAdoptToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptToDateThisPeriod)))
                    template.SppAdoptToDateThisPeriod = ParentEntity.SppAdoptToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SppAdoptToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptToDateThisPeriodRevised)))
                    template.SppAdoptToDateThisPeriodRevised = ParentEntity.SppAdoptToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SppBirthToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthToDateThisPeriod)))
                    template.SppBirthToDateThisPeriod = ParentEntity.SppBirthToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SppBirthToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthToDateThisPeriodRevised)))
                    template.SppBirthToDateThisPeriodRevised = ParentEntity.SppBirthToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.SspDaysToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspDaysToDateThisPeriod)))
                    template.SspDaysToDateThisPeriod = ParentEntity.SspDaysToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.SspToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspToDateThisPeriod)))
                    template.SspToDateThisPeriod = ParentEntity.SspToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.StandAloneLumpSum) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StandAloneLumpSum)))
                    template.StandAloneLumpSum = ParentEntity.StandAloneLumpSum;

                if (!ExcludedFields.Contains(Fields.StandAloneLumpSumRevision) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StandAloneLumpSumRevision)))
                    template.StandAloneLumpSumRevision = ParentEntity.StandAloneLumpSumRevision;

                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;

                if (!ExcludedFields.Contains(Fields.StarterAnnPension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StarterAnnPension)))
                    template.StarterAnnPension = ParentEntity.StarterAnnPension;

                if (!ExcludedFields.Contains(Fields.StarterEeaOrCommon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StarterEeaOrCommon)))
                    template.StarterEeaOrCommon = ParentEntity.StarterEeaOrCommon;

                if (!ExcludedFields.Contains(Fields.StarterEpm6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StarterEpm6)))
                    template.StarterEpm6 = ParentEntity.StarterEpm6;

                if (!ExcludedFields.Contains(Fields.StarterRecBereaved) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StarterRecBereaved)))
                    template.StarterRecBereaved = ParentEntity.StarterRecBereaved;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan1)))
                    template.StudentLoanPlan1 = ParentEntity.StudentLoanPlan1;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan1Revised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan1Revised)))
                    template.StudentLoanPlan1Revised = ParentEntity.StudentLoanPlan1Revised;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan2)))
                    template.StudentLoanPlan2 = ParentEntity.StudentLoanPlan2;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan2Revised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan2Revised)))
                    template.StudentLoanPlan2Revised = ParentEntity.StudentLoanPlan2Revised;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan4)))
                    template.StudentLoanPlan4 = ParentEntity.StudentLoanPlan4;

                if (!ExcludedFields.Contains(Fields.StudentLoanPlan4Revised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan4Revised)))
                    template.StudentLoanPlan4Revised = ParentEntity.StudentLoanPlan4Revised;

                if (!ExcludedFields.Contains(Fields.StudentLoanToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanToDateThisPeriod)))
                    template.StudentLoanToDateThisPeriod = ParentEntity.StudentLoanToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.StudentLoanToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanToDateThisPeriodRevised)))
                    template.StudentLoanToDateThisPeriodRevised = ParentEntity.StudentLoanToDateThisPeriodRevised;

                if (!ExcludedFields.Contains(Fields.TaxblePyToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxblePyToDateThisPeriod)))
                    template.TaxblePyToDateThisPeriod = ParentEntity.TaxblePyToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.TaxblePyToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxblePyToDateThisPeriodRevised)))
                    template.TaxblePyToDateThisPeriodRevised = ParentEntity.TaxblePyToDateThisPeriodRevised;

                // TaxCode is copied as text. TaxStatus, copied further down, is the column the
                // Scottish code prefix properties read, not TaxCode.
                if (!ExcludedFields.Contains(Fields.TaxCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCode)))
                    template.TaxCode = ParentEntity.TaxCode;

                if (!ExcludedFields.Contains(Fields.TaxCodeRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCodeRevised)))
                    template.TaxCodeRevised = ParentEntity.TaxCodeRevised;

                if (!ExcludedFields.Contains(Fields.TaxPaidToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPaidToDateThisPeriod)))
                    template.TaxPaidToDateThisPeriod = ParentEntity.TaxPaidToDateThisPeriod;

                if (!ExcludedFields.Contains(Fields.TaxPaidToDateThisPeriodRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPaidToDateThisPeriodRevised)))
                    template.TaxPaidToDateThisPeriodRevised = ParentEntity.TaxPaidToDateThisPeriodRevised;

                // Copying TaxStatus carries the code that ScottishCodePrefixEnum decodes. An "S"
                // on the source gives the target ScottishTaxpayer.
                if (!ExcludedFields.Contains(Fields.TaxStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxStatus)))
                    template.TaxStatus = ParentEntity.TaxStatus;

                if (!ExcludedFields.Contains(Fields.TaxStatusRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxStatusRevised)))
                    template.TaxStatusRevised = ParentEntity.TaxStatusRevised;

                // After a full copy, source and target share EmployeeReference and
                // TaxYearOfArchive. Changing one of them, or excluding it, is what tells the two
                // archive rows apart.
                if (!ExcludedFields.Contains(Fields.TaxYearOfArchive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYearOfArchive)))
                    template.TaxYearOfArchive = ParentEntity.TaxYearOfArchive;

                // The decimal revision code is copied unchanged, so TaxYearRevisedEnum on the
                // target follows it. For example, 1 reads as RevisedNotInFPS.
                if (!ExcludedFields.Contains(Fields.TaxYearRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYearRevised)))
                    template.TaxYearRevised = ParentEntity.TaxYearRevised;

                // TimeCreated is a string column, copied as text with no parsing or check of its
                // format.
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(Fields.TimeLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmended)))
                    template.TimeLastAmended = ParentEntity.TimeLastAmended;

                if (!ExcludedFields.Contains(Fields.TotalHolidayDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalHolidayDays)))
                    template.TotalHolidayDays = ParentEntity.TotalHolidayDays;

                if (!ExcludedFields.Contains(Fields.TrivCommARevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrivCommARevised)))
                    template.TrivCommARevised = ParentEntity.TrivCommARevised;

                if (!ExcludedFields.Contains(Fields.TrivCommBRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrivCommBRevised)))
                    template.TrivCommBRevised = ParentEntity.TrivCommBRevised;

                if (!ExcludedFields.Contains(Fields.TrivCommCRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrivCommCRevised)))
                    template.TrivCommCRevised = ParentEntity.TrivCommCRevised;

                if (!ExcludedFields.Contains(Fields.TrivCommPensionRevised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TrivCommPensionRevised)))
                    template.TrivCommPensionRevised = ParentEntity.TrivCommPensionRevised;

                // UserCreated is copied like the other audit strings. Exclude it to keep the
                // target's own value, such as the empty string set by SetDefaultValues.
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;

                if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;

                if (!ExcludedFields.Contains(Fields.VeteranFirstDay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VeteranFirstDay)))
                    template.VeteranFirstDay = ParentEntity.VeteranFirstDay;

                // Copies the raw Week1Month1 code. "" and "N" both display as "No" on the target
                // but stay distinct in Week1Month1Enum.
                if (!ExcludedFields.Contains(Fields.Week1Month1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Week1Month1)))
                    template.Week1Month1 = ParentEntity.Week1Month1;

                // Last of the 133 checks. Into returns nothing, so the caller keeps its own
                // reference to the filled target.
                if (!ExcludedFields.Contains(Fields.Week1Month1Revised) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Week1Month1Revised)))
                    template.Week1Month1Revised = ParentEntity.Week1Month1Revised;
            }

            /// <summary>
            /// Chooses where the new target comes from by whether the source is attached to a
            /// context. An attached source gets an instance from that context's
            /// GetNewPayrollEeMainArchive with arguments false and true. A detached source gets the
            /// parameterless constructor, which sets no defaults, no record id and no context. Into
            /// then fills the target, and the source itself is not modified.
            /// </summary>
            public PayrollEeMainArchive AsPayrollEeMainArchive()
            {
                // Declared without a value because each branch below assigns it. Both paths give
                // Into a non-null object.
                PayrollEeMainArchive template;

                // The cast to CompanyDatabase throws InvalidCastException if ParentContext holds
                // another context type. A null context takes the else branch and never reaches the
                // cast.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEeMainArchive(false, true);
                else
                    template = new PayrollEeMainArchive();

                // Into runs after the target exists, so copied values overwrite whatever the
                // factory or constructor put there. Fields filtered out by the lists keep those
                // initial values; on the detached path, string fields filtered out stay null.
                Into(template);

                // Returns the newly created object, which is distinct from the source. Whether it
                // is saved depends on the caller.
                return template;
            }
        }

        /// <summary>
        /// Instance override of the base class's table-name hook, returning the same literal as the
        /// Table attribute and the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "wenarc";
        }

        /// <summary>
        /// Static form of the table name for callers without an instance. It must be kept equal to
        /// the Table attribute and GetTableName by hand.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wenarc";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings null, decimals 0, bools false,
        /// nullable dates null, RecordStatus 0 and no ParentContext. The string-decoding properties
        /// throw on such an instance until their strings are set, and RecordStatusType reads as
        /// UnknownType.
        /// </summary>
        public PayrollEeMainArchive()
        {
        }

        /// <summary>
        /// Attaches the entity to a context and optionally runs the two set-up steps. Example: (db,
        /// true, false) gives blanked strings and Active status but no RecordId, while (db, false,
        /// true) gives an id and leaves every string null.
        /// </summary>
        public PayrollEeMainArchive(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned first, so it is already in place when SetDefaultValues and
            // SetNewRecordId run. It is also the context the PayrollEmployee lookup and
            // AsPayrollEeMainArchive use later.
            ParentContext = parentContext;

            // Defaults are applied before the id is assigned. The two steps touch different
            // properties, so neither overwrites the other.
            if (setDefaultValues)
                SetDefaultValues();

            // Skipping this leaves RecordId as the base class initialises it. The caller must then
            // supply an id, or call SetNewRecordId later.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets all 22 mapped string columns to the empty string, leaving the foreign-key string
        /// alone. It stamps both housekeeping dates and marks the record active. Decimals, bools
        /// and nullable dates are left at their existing values. Calling it on a loaded record
        /// overwrites those strings too.
        /// </summary>
        public void SetDefaultValues()
        {
            // Blank rather than null matters: the enum and display-text getters call Trim on these
            // strings, and "" is the code each of them treats as its first named value.
            this.EmployeeReference = "";
            this.PayrollGroup = "";
            this.TaxYearOfArchive = "";
            this.PayFrequency = "";
            this.NiCategory = "";
            this.LeaverStatus = "";
            this.LeaverStatusRevised = "";
            this.DirectorStatus = "";
            this.DirectorStatusRevised = "";
            this.TaxCode = "";
            this.TaxCodeRevised = "";
            this.Week1Month1 = "";
            this.Week1Month1Revised = "";
            this.TaxStatus = "";
            this.TaxStatusRevised = "";
            this.HolidayIndicator = "";
            this.DeptCcAsAtEoy = "";
            // TimeCreated, UserCreated, TimeLastAmended and UserLastAmended are blanked here.
            // DateCreated and DateLastAmended are nullable dates and are not set, so they stay
            // null.
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmended = "";
            this.UserLastAmended = "";
            this.GroupAtEoy = "";

            // RecordCreationDate and RecordLastModifiedDate are both marked OperaRequired with a
            // date type. Each takes its value from its own call to the inherited Now().
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads back as Active, so a freshly defaulted record
            // starts active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overrides the base class's pre-save hook and keeps EmployeeReference in step with the
        /// linked employee. It acts only when the link was assigned, or was already looked up, and
        /// holds an employee. If the link was never touched, or resolved to null, EmployeeReference
        /// is saved as it stands.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Both private fields must agree: the flag alone is not enough, because an assignment
            // of null also sets it. Example: after PayrollEmployee = null the flag is true, the
            // cache is null, and EmployeeReference is left unchanged.
            if (__FetchedPayrollEmployee && __PayrollEmployee != null)
            {
                // Changing the linked employee is therefore how this row is moved to another
                // employee. A manual edit of EmployeeReference is overwritten here whenever an
                // employee is linked.
                this.EmployeeReference = __PayrollEmployee.EmployeeReference;
            }
        }

        /// <summary>
        /// Gives the entity a new id from the inherited NewId, overwriting any id it already had.
        /// Calling it on a loaded record changes that record's identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId and NewId come from the base class. This method only connects them.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Starts a fluent copy with this entity as the source. Example:
        /// record.CopyRecord().ExceptFields(Fields.RecordStatus).AsPayrollEeMainArchive() returns a
        /// new archive holding every copyable field except state.
        /// </summary>
        public PayrollEeMainArchiveCopyRecordRequest CopyRecord()
        {
            // A new request is created on each call, so options set on one request never leak into
            // another.
            return new PayrollEeMainArchiveCopyRecordRequest(this);
        }

        #region Database Columns

        #region WNA_REF - Employee reference

        /// <summary>
        /// The string that links this archive to a PayrollEmployee. The lazy lookup matches on it,
        /// and PreSave overwrites it from a linked employee. SetDefaultValues starts it as "".
        /// </summary>
        [Column("wna_ref")]
        [Display(Name = "Employee reference")]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any code naming this property fails to compile, and
        /// NotMapped keeps it out of the column mapping. Every underscore-prefixed twin in this
        /// class follows the same pattern for its column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wna_ref { get; set; }

        #endregion WNA_REF - Employee reference

        #region WNA_GROUP - Payroll group

        /// <summary>
        /// Free-text group code, blanked by SetDefaultValues. Nothing in this class decodes it.
        /// </summary>
        [Column("wna_group")]
        [Display(Name = "Payroll group")]
        public virtual string PayrollGroup { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroup' instead.", true)]
        public virtual string _wna_group { get; set; }

        #endregion WNA_GROUP - Payroll group

        #region WNA_YEAR - Tax year of archive

        /// <summary>
        /// A string rather than a number, blanked by SetDefaultValues. With EmployeeReference it is
        /// the pair shown in the debugger.
        /// </summary>
        [Column("wna_year")]
        [Display(Name = "Tax year of archive")]
        public virtual string TaxYearOfArchive { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYearOfArchive' instead.", true)]
        public virtual string _wna_year { get; set; }

        #endregion WNA_YEAR - Tax year of archive

        #region WNA_PAYFRQ - Pay frequency

        /// <summary>
        /// Holds a one-character code: "" NotPaid, "2" TwoWeekly, "4" FourWeekly, "M" Monthly, "W"
        /// Weekly. The decoders trim it first, so "M " still reads as Monthly. It must not be null
        /// when PayFrequencyEnum or PayFrequencyDisplayText is read.
        /// </summary>
        [Column("wna_payfrq")]
        [Display(Name = "Pay frequency")]
        public virtual string PayFrequency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual string _wna_payfrq { get; set; }

        #endregion WNA_PAYFRQ - Pay frequency

        #region WNA_RECRV - Record revised

        /// <summary>
        /// A bool flag separate from TaxYearRevised. Setting one does not change the other.
        /// </summary>
        [Column("wna_recrv")]
        [Display(Name = "Record revised")]
        public virtual bool RecordRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordRevised' instead.", true)]
        public virtual bool _wna_recrv { get; set; }

        #endregion WNA_RECRV - Record revised

        #region WNA_YEARRV - Tax year revised

        /// <summary>
        /// The Range accepts 0 to 9, but only 0, 1 and 2 have names in TaxYearRevisedEnum. A stored
        /// 5 passes validation and reads back as Unknown.
        /// </summary>
        [Column("wna_yearrv")]
        [Display(Name = "Tax year revised")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxYearRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYearRevised' instead.", true)]
        public virtual decimal _wna_yearrv { get; set; }

        #endregion WNA_YEARRV - Tax year revised

        #region WNA_NICDE - NI category

        /// <summary>
        /// NI category code string, blanked by default. Nothing in this class decodes it.
        /// </summary>
        [Column("wna_nicde")]
        [Display(Name = "NI category")]
        public virtual string NiCategory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiCategory' instead.", true)]
        public virtual string _wna_nicde { get; set; }

        #endregion WNA_NICDE - NI category

        #region WNA_STARTDT - Start date

        /// <summary>
        /// Nullable and not set by SetDefaultValues, so a new record has no start date until one is
        /// assigned.
        /// </summary>
        [Column("wna_startdt")]
        [Display(Name = "Start date")]
        public virtual DateTime? StartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        public virtual DateTime? _wna_startdt { get; set; }

        #endregion WNA_STARTDT - Start date

        #region WNA_P45SPRV - Prev. emp. P45 status

        /// <summary>
        /// Decimal status limited to -9 through 99 by its Range attribute. Nothing in this class
        /// decodes its values.
        /// </summary>
        [Column("wna_p45sprv")]
        [Display(Name = "Prev. emp. P45 status")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEmpP45Status { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousEmpP45Status' instead.", true)]
        public virtual decimal _wna_p45sprv { get; set; }

        #endregion WNA_P45SPRV - Prev. emp. P45 status

        #region WNA_P46SPRV - P46/starter-dec. status

        /// <summary>
        /// Same -9 to 99 range as the P45 status, and likewise stored without any decoding here.
        /// </summary>
        [Column("wna_p46sprv")]
        [Display(Name = "P46/starter-dec. status")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal P46StarterDecStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'P46StarterDecStatus' instead.", true)]
        public virtual decimal _wna_p46sprv { get; set; }

        #endregion WNA_P46SPRV - P46/starter-dec. status

        #region WNA_RCNTBRV - Recently bereaved

        [Column("wna_rcntbrv")]
        [Display(Name = "Starter: rec. bereaved")]
        public virtual bool StarterRecBereaved { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StarterRecBereaved' instead.", true)]
        public virtual bool _wna_rcntbrv { get; set; }

        #endregion WNA_RCNTBRV - Recently bereaved

        #region WNA_ANNPEN - Starter: annual pension

        /// <summary>
        /// The Range allows -999999999 up to 9999999999, the same bounds used by the other
        /// money-style totals in this class.
        /// </summary>
        [Column("wna_annpen")]
        [Display(Name = "Starter: ann. pension")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StarterAnnPension { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StarterAnnPension' instead.", true)]
        public virtual decimal _wna_annpen { get; set; }

        #endregion WNA_ANNPEN - Starter: annual pension

        #region WNA_EEACOM - Starter: EEA or Common

        [Column("wna_eeacom")]
        [Display(Name = "Starter: EEA or Common")]
        public virtual bool StarterEeaOrCommon { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StarterEeaOrCommon' instead.", true)]
        public virtual bool _wna_eeacom { get; set; }

        #endregion WNA_EEACOM - Starter: EEA or Common

        #region WNA_EPM6 - Starter: EPM6

        [Column("wna_epm6")]
        [Display(Name = "Starter: EPM6")]
        public virtual bool StarterEpm6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StarterEpm6' instead.", true)]
        public virtual bool _wna_epm6 { get; set; }

        #endregion WNA_EPM6 - Starter: EPM6

        #region WNA_LEAVDT - Leave date

        /// <summary>
        /// Nullable date. Null and a set date are both copied by Into, so copying can clear a
        /// target's leave date.
        /// </summary>
        [Column("wna_leavdt")]
        [Display(Name = "Leave date")]
        public virtual DateTime? LeaveDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaveDate' instead.", true)]
        public virtual DateTime? _wna_leavdt { get; set; }

        #endregion WNA_LEAVDT - Leave date

        #region WNA_LEAVDT_REV - Leave date revised

        /// <summary>
        /// Each revised column shadows a base column and is stored separately. Nothing in this
        /// class keeps a pair in step, so setting LeaveDate leaves LeaveDateRevised unchanged.
        /// </summary>
        [Column("wna_leavdt_rev")]
        [Display(Name = "Leave date revised")]
        public virtual DateTime? LeaveDateRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaveDateRevised' instead.", true)]
        public virtual DateTime? _wna_leavdt_rev { get; set; }

        #endregion WNA_LEAVDT_REV - Leave date revised

        #region WNA_LVR - Leaver status

        /// <summary>
        /// Holds one of "", "L", "D", "H", "I", "R" or "X", decoded by LeaverStatusEnum.
        /// SetDefaultValues sets "", which reads as NotLeft.
        /// </summary>
        [Column("wna_lvr")]
        [Display(Name = "Leaver status")]
        public virtual string LeaverStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaverStatus' instead.", true)]
        public virtual string _wna_lvr { get; set; }

        #endregion WNA_LVR - Leaver status

        #region WNA_LVR_REV - Leaver status revised

        /// <summary>
        /// Decoded by LeaverStatusRevisedEnum with the same seven codes as LeaverStatus, and also
        /// blanked by default.
        /// </summary>
        [Column("wna_lvr_rev")]
        [Display(Name = "Leaver status revised")]
        public virtual string LeaverStatusRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaverStatusRevised' instead.", true)]
        public virtual string _wna_lvr_rev { get; set; }

        #endregion WNA_LVR_REV - Leaver status revised

        #region WNA_LVRPD - Leaver period

        /// <summary>
        /// Limited to -9 through 99. The revised twin below has the same bounds.
        /// </summary>
        [Column("wna_lvrpd")]
        [Display(Name = "Leaver period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LeaverPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaverPeriod' instead.", true)]
        public virtual decimal _wna_lvrpd { get; set; }

        #endregion WNA_LVRPD - Leaver period

        #region WNA_LVRPD_REV - Leaver period revised

        [Column("wna_lvrpd_rev")]
        [Display(Name = "Leaver period revised")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LeaverPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LeaverPeriodRevised' instead.", true)]
        public virtual decimal _wna_lvrpd_rev { get; set; }

        #endregion WNA_LVRPD_REV - Leaver period revised

        #region WNA_PYAFTLV - Payment after leaving

        /// <summary>
        /// Bool flag with its own revised twin. Both default to false on a new instance.
        /// </summary>
        [Column("wna_pyaftlv")]
        [Display(Name = "Paym. after leaving")]
        public virtual bool PaymAfterLeaving { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymAfterLeaving' instead.", true)]
        public virtual bool _wna_pyaftlv { get; set; }

        #endregion WNA_PYAFTLV - Payment after leaving

        #region WNA_PYAFTLV_REV - Payment after leaving revised

        [Column("wna_pyaftlv_rev")]
        [Display(Name = "Paym. after leaving revised")]
        public virtual bool PaymAfterLeavingRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymAfterLeavingRevised' instead.", true)]
        public virtual bool _wna_pyaftlv_rev { get; set; }

        #endregion WNA_PYAFTLV_REV - Payment after leaving revised

        #region WNA_DIR - Director

        /// <summary>
        /// Bool director flag. DirectorStatus below is a separate code string, and neither property
        /// reads the other.
        /// </summary>
        [Column("wna_dir")]
        [Display(Name = "Director")]
        public virtual bool Director { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Director' instead.", true)]
        public virtual bool _wna_dir { get; set; }

        #endregion WNA_DIR - Director

        #region WNA_DIR_REV - Director revised

        [Column("wna_dir_rev")]
        [Display(Name = "Director revised")]
        public virtual bool DirectorRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirectorRevised' instead.", true)]
        public virtual bool _wna_dir_rev { get; set; }

        #endregion WNA_DIR_REV - Director revised

        #region WNA_DIRCTR - Director status

        /// <summary>
        /// Holds "", "S" or "T", read by DirectorStatusEnum as Standard, PaymentOnAccount or
        /// Special. SetDefaultValues sets "", so new records read as Standard.
        /// </summary>
        [Column("wna_dirctr")]
        [Display(Name = "Director status")]
        public virtual string DirectorStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirectorStatus' instead.", true)]
        public virtual string _wna_dirctr { get; set; }

        #endregion WNA_DIRCTR - Director status

        #region WNA_DIRCTR_REV - Director status revised

        [Column("wna_dirctr_rev")]
        [Display(Name = "Director status revised")]
        public virtual string DirectorStatusRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirectorStatusRevised' instead.", true)]
        public virtual string _wna_dirctr_rev { get; set; }

        #endregion WNA_DIRCTR_REV - Director status revised

        #region WNA_DIRDTAP - Dir. date of appoint.

        /// <summary>
        /// Nullable appointment date. It stays null on a new record because SetDefaultValues does
        /// not touch dates other than the two housekeeping ones.
        /// </summary>
        [Column("wna_dirdtap")]
        [Display(Name = "Dir. date of appoint.")]
        public virtual DateTime? DirDateOfAppoint { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirDateOfAppoint' instead.", true)]
        public virtual DateTime? _wna_dirdtap { get; set; }

        #endregion WNA_DIRDTAP - Dir. date of appoint.

        #region WNA_DIRDTAP_REV - Dir. date of appoint. revised

        [Column("wna_dirdtap_rev")]
        [Display(Name = "Dir. date of appoint. revised")]
        public virtual DateTime? DirDateOfAppointRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirDateOfAppointRevised' instead.", true)]
        public virtual DateTime? _wna_dirdtap_rev { get; set; }

        #endregion WNA_DIRDTAP_REV - Dir. date of appoint. revised

        #region WNA_DIRSTPD - Dir. start period

        /// <summary>
        /// Limited to -9 through 99, the same bounds as LeaverPeriod.
        /// </summary>
        [Column("wna_dirstpd")]
        [Display(Name = "Dir. start period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DirStartPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirStartPeriod' instead.", true)]
        public virtual decimal _wna_dirstpd { get; set; }

        #endregion WNA_DIRSTPD - Dir. start period

        #region WNA_DIRSTPD_REV - Dir. start period revised

        [Column("wna_dirstpd_rev")]
        [Display(Name = "Dir. start period revised")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DirStartPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirStartPeriodRevised' instead.", true)]
        public virtual decimal _wna_dirstpd_rev { get; set; }

        #endregion WNA_DIRSTPD_REV - Dir. start period revised

        #region WNA_TAXCDE - Tax code

        /// <summary>
        /// Stored as text and blanked by default. The prefix decoding further down reads TaxStatus,
        /// not this column.
        /// </summary>
        [Column("wna_taxcde")]
        [Display(Name = "Tax code")]
        public virtual string TaxCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxCode' instead.", true)]
        public virtual string _wna_taxcde { get; set; }

        #endregion WNA_TAXCDE - Tax code

        #region WNA_TAXCDE_REV - Tax code revised

        [Column("wna_taxcde_rev")]
        [Display(Name = "Tax code revised")]
        public virtual string TaxCodeRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxCodeRevised' instead.", true)]
        public virtual string _wna_taxcde_rev { get; set; }

        #endregion WNA_TAXCDE_REV - Tax code revised

        #region WNA_WK1FLG - Week1/month1

        /// <summary>
        /// Holds "", "N" or "Y". Both "" and "N" display as "No", but Week1Month1Enum keeps them
        /// apart as no and No.
        /// </summary>
        [Column("wna_wk1flg")]
        [Display(Name = "Week1/month1")]
        public virtual string Week1Month1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Week1Month1' instead.", true)]
        public virtual string _wna_wk1flg { get; set; }

        #endregion WNA_WK1FLG - Week1/month1

        #region WNA_WK1FLG_REV - Week1/month1 revised

        [Column("wna_wk1flg_rev")]
        [Display(Name = "Week1/month1 revised")]
        public virtual string Week1Month1Revised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Week1Month1Revised' instead.", true)]
        public virtual string _wna_wk1flg_rev { get; set; }

        #endregion WNA_WK1FLG_REV - Week1/month1 revised

        #region WNA_STCDE - Tax status

        /// <summary>
        /// Despite its name, this is the column ScottishCodePrefixEnum decodes: "" rUKTaxPayer, "S"
        /// ScottishTaxpayer, "C" WelshTaxpayer.
        /// </summary>
        [Column("wna_stcde")]
        [Display(Name = "Tax status")]
        public virtual string TaxStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxStatus' instead.", true)]
        public virtual string _wna_stcde { get; set; }

        #endregion WNA_STCDE - Tax status

        #region WNA_STCDE_REV - Tax status revised

        /// <summary>
        /// Read by ScottishCodePrefixRevisedEnum with the same three codes as TaxStatus.
        /// </summary>
        [Column("wna_stcde_rev")]
        [Display(Name = "Tax status revised")]
        public virtual string TaxStatusRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxStatusRevised' instead.", true)]
        public virtual string _wna_stcde_rev { get; set; }

        #endregion WNA_STCDE_REV - Tax status revised

        #region WNA_HRSWRK - Hours worked

        /// <summary>
        /// Bounds of -99999 to 999999 apply here and to HoursWorkedRevised.
        /// </summary>
        [Column("wna_hrswrk")]
        [Display(Name = "Hours worked")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HoursWorked { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoursWorked' instead.", true)]
        public virtual decimal _wna_hrswrk { get; set; }

        #endregion WNA_HRSWRK - Hours worked

        #region WNA_HRSWRK_REV - Hours worked revised

        [Column("wna_hrswrk_rev")]
        [Display(Name = "Hours worked revised")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HoursWorkedRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HoursWorkedRevised' instead.", true)]
        public virtual decimal _wna_hrswrk_rev { get; set; }

        #endregion WNA_HRSWRK_REV - Hours worked revised

        #region WNA_NIADJ - NI adjusted this tax year

        /// <summary>
        /// Bool flag, false on a new instance, with no revised twin.
        /// </summary>
        [Column("wna_niadj")]
        [Display(Name = "NI adjusted this tax year")]
        public virtual bool NiAdjustedThisTaxYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjustedThisTaxYear' instead.", true)]
        public virtual bool _wna_niadj { get; set; }

        #endregion WNA_NIADJ - NI adjusted this tax year

        #region WNA_TNIER - Employer NI TDTP

        /// <summary>
        /// Employer and employee NI totals are separate columns with the same Range bounds, and
        /// neither has a revised twin.
        /// </summary>
        [Column("wna_tnier")]
        [Display(Name = "Employer NI TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployerNiToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerNiToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_tnier { get; set; }

        #endregion WNA_TNIER - Employer NI TDTP

        #region WNA_TNIEE - Employee NI TDTP

        [Column("wna_tniee")]
        [Display(Name = "Employee NI TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeeNiToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeeNiToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_tniee { get; set; }

        #endregion WNA_TNIEE - Employee NI TDTP

        #region WNA_TNIERN - NI'able earnings TDTP

        [Column("wna_tniern")]
        [Display(Name = "NI'able earnings TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiableEarningsToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiableEarningsToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_tniern { get; set; }

        #endregion WNA_TNIERN - NI'able earnings TDTP

        #region WNA_GRSPRV - Prev. emp. taxbl pay

        /// <summary>
        /// Previous-employer taxable pay. Its revised twin follows under a region with no
        /// description but the same bounds.
        /// </summary>
        [Column("wna_grsprv")]
        [Display(Name = "Prev. emp. taxbl pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEmpTaxblPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousEmpTaxblPay' instead.", true)]
        public virtual decimal _wna_grsprv { get; set; }

        #endregion WNA_GRSPRV - Prev. emp. taxbl pay

        #region WNA_GRSPRV_REV

        /// <summary>
        /// Revised twin of PreviousEmpTaxblPay, copied and validated on its own.
        /// </summary>
        [Column("wna_grsprv_rev")]
        [Display(Name = "Prev. emp. taxbl pay revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEmpTaxblPayRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousEmpTaxblPayRevised' instead.", true)]
        public virtual decimal _wna_grsprv_rev { get; set; }

        #endregion WNA_GRSPRV_REV

        #region WNA_TAXPRV - Prev. emp. tax paid

        [Column("wna_taxprv")]
        [Display(Name = "Prev. emp. tax paid")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEmpTaxPaid { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousEmpTaxPaid' instead.", true)]
        public virtual decimal _wna_taxprv { get; set; }

        #endregion WNA_TAXPRV - Prev. emp. tax paid

        #region WNA_TAXPRV_REV - Prev. emp. tax paid revised

        [Column("wna_taxprv_rev")]
        [Display(Name = "Prev. emp. tax paid revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEmpTaxPaidRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PreviousEmpTaxPaidRevised' instead.", true)]
        public virtual decimal _wna_taxprv_rev { get; set; }

        #endregion WNA_TAXPRV_REV - Prev. emp. tax paid revised

        #region WNA_TGRSPAY - Taxble py TDTP

        [Column("wna_tgrspay")]
        [Display(Name = "Taxble py TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxblePyToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxblePyToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_tgrspay { get; set; }

        #endregion WNA_TGRSPAY - Taxble py TDTP

        #region WNA_TGRSPAY_REV - Taxble py TDTP revised

        [Column("wna_tgrspay_rev")]
        [Display(Name = "Taxble py TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxblePyToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxblePyToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_tgrspay_rev { get; set; }

        #endregion WNA_TGRSPAY_REV - Taxble py TDTP revised

        #region WNA_TOTTAX - Tax paid TDTP

        [Column("wna_tottax")]
        [Display(Name = "Tax paid TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxPaidToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_tottax { get; set; }

        #endregion WNA_TOTTAX - Tax paid TDTP

        #region WNA_TOTTAX_REV - Tax paid TDTP revised

        [Column("wna_tottax_rev")]
        [Display(Name = "Tax paid TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxPaidToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxPaidToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_tottax_rev { get; set; }

        #endregion WNA_TOTTAX_REV - Tax paid TDTP revised

        #region WNA_GROSSTD - Gross pay TDTP

        [Column("wna_grosstd")]
        [Display(Name = "Gross pay TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GrossPayToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GrossPayToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_grosstd { get; set; }

        #endregion WNA_GROSSTD - Gross pay TDTP

        #region WNA_TOTSSPD - SSP Days TDTP

        /// <summary>
        /// Day counts use narrower bounds than money totals: -99 to 999 here.
        /// </summary>
        [Column("wna_totsspd")]
        [Display(Name = "SSP Days TDTP")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspDaysToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspDaysToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totsspd { get; set; }

        #endregion WNA_TOTSSPD - SSP Days TDTP

        #region WNA_TOTABS - Absence days TDTP

        /// <summary>
        /// Absence days allow -999 to 9999, wider than the SSP day count above.
        /// </summary>
        [Column("wna_totabs")]
        [Display(Name = "Absence days TDTP")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AbsenceDaysToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AbsenceDaysToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totabs { get; set; }

        #endregion WNA_TOTABS - Absence days TDTP

        #region WNA_HOLIDTP - Holiday ind.

        /// <summary>
        /// Free-text indicator, blanked by default. No enum or display property decodes it.
        /// </summary>
        [Column("wna_holidtp")]
        [Display(Name = "Holiday ind.")]
        public virtual string HolidayIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HolidayIndicator' instead.", true)]
        public virtual string _wna_holidtp { get; set; }

        #endregion WNA_HOLIDTP - Holiday ind.

        #region WNA_TOTHOL - Total holiday days

        /// <summary>
        /// Total holiday days allow -9999 to 99999, the widest of the day-count ranges in this
        /// class.
        /// </summary>
        [Column("wna_tothol")]
        [Display(Name = "Total holiday days")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalHolidayDays { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalHolidayDays' instead.", true)]
        public virtual decimal _wna_tothol { get; set; }

        #endregion WNA_TOTHOL - Total holiday days

        #region WNA_TOTCHRT - Charity paid TDTP

        [Column("wna_totchrt")]
        [Display(Name = "Charity paid TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CharityPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CharityPaidToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totchrt { get; set; }

        #endregion WNA_TOTCHRT - Charity paid TDTP

        #region WNA_TOTSSPR - SSP TDTP

        [Column("wna_totsspr")]
        [Display(Name = "SSP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totsspr { get; set; }

        #endregion WNA_TOTSSPR - SSP TDTP

        #region WNA_TOTSMP - SMP TDTP

        [Column("wna_totsmp")]
        [Display(Name = "SMP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SmpToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totsmp { get; set; }

        #endregion WNA_TOTSMP - SMP TDTP

        #region WNA_TOTSMP_REV - SMP TDTP revised

        [Column("wna_totsmp_rev")]
        [Display(Name = "SMP TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SmpToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_totsmp_rev { get; set; }

        #endregion WNA_TOTSMP_REV - SMP TDTP revised

        #region WNA_SPPBRTH - SPP birth TDTP

        [Column("wna_sppbrth")]
        [Display(Name = "SPP birth TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppBirthToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppBirthToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_sppbrth { get; set; }

        #endregion WNA_SPPBRTH - SPP birth TDTP

        #region WNA_SPPBRTH_REV - SPP birth TDTP revised

        [Column("wna_sppbrth_rev")]
        [Display(Name = "SPP birth TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppBirthToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppBirthToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_sppbrth_rev { get; set; }

        #endregion WNA_SPPBRTH_REV - SPP birth TDTP revised

        #region WNA_SPPADOP - SPP adopt TDTP

        [Column("wna_sppadop")]
        [Display(Name = "SPP adopt TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppAdoptToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppAdoptToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_sppadop { get; set; }

        #endregion WNA_SPPADOP - SPP adopt TDTP

        #region WNA_SPPADOP_REV - SPP adopt TDTP revised

        [Column("wna_sppadop_rev")]
        [Display(Name = "SPP adopt TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppAdoptToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppAdoptToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_sppadop_rev { get; set; }

        #endregion WNA_SPPADOP_REV - SPP adopt TDTP revised

        #region WNA_SAP - SAP TDTP

        [Column("wna_sap")]
        [Display(Name = "SAP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SapToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SapToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_sap { get; set; }

        #endregion WNA_SAP - SAP TDTP

        #region WNA_SAP_REV - SAP TDTP revised

        [Column("wna_sap_rev")]
        [Display(Name = "SAP TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SapToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SapToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_sap_rev { get; set; }

        #endregion WNA_SAP_REV - SAP TDTP revised

        #region WNA_ASPPBRT - ShPP Birth TDTP

        [Column("wna_asppbrt")]
        [Display(Name = "ShPP Birth TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppBirthToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppBirthToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_asppbrt { get; set; }

        #endregion WNA_ASPPBRT - ShPP Birth TDTP

        #region WNA_ASPPBRT_REV - ShPP Birth TDTP revised

        [Column("wna_asppbrt_rev")]
        [Display(Name = "ShPP Birth TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppBirthToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppBirthToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_asppbrt_rev { get; set; }

        #endregion WNA_ASPPBRT_REV - ShPP Birth TDTP revised

        #region WNA_ASPPADO - ShPP Adopt TDTP

        [Column("wna_asppado")]
        [Display(Name = "ShPP Adopt TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppAdoptToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppAdoptToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_asppado { get; set; }

        #endregion WNA_ASPPADO - ShPP Adopt TDTP

        #region WNA_ASPPADO_REV - ShPP Adopt TDTP revised

        [Column("wna_asppado_rev")]
        [Display(Name = "ShPP Adopt TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppAdoptToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppAdoptToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_asppado_rev { get; set; }

        #endregion WNA_ASPPADO_REV - ShPP Adopt TDTP revised

        #region WNA_SPBP - SPBP TDTP

        [Column("wna_spbp")]
        [Display(Name = "SPBP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_spbp { get; set; }

        #endregion WNA_SPBP - SPBP TDTP

        #region WNA_SPBP_REV - SPBP TDTP revised

        [Column("wna_spbp_rev")]
        [Display(Name = "SPBP TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_spbp_rev { get; set; }

        #endregion WNA_SPBP_REV - SPBP TDTP revised

        #region WNA_TOTPENL - Pensionable pay TDTP

        [Column("wna_totpenl")]
        [Display(Name = "Pensionable Pay TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PensionablePayToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionablePayToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totpenl { get; set; }

        #endregion WNA_TOTPENL - Pensionable pay TDTP

        #region WNA_TOTPENL_REV - Pensionable pay TDTP revised

        [Column("wna_totpenl_rev")]
        [Display(Name = "Pensionable Pay TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PensionablePayToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionablePayToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_totpenl_rev { get; set; }

        #endregion WNA_TOTPENL_REV - Pensionable pay TDTP revised

        #region WNA_TOTPENS - Net pay pen TDTP

        [Column("wna_totpens")]
        [Display(Name = "Net pay pen TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetPayPenToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetPayPenToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totpens { get; set; }

        #endregion WNA_TOTPENS - Net pay pen TDTP

        #region WNA_TOTPENS_REV - Net pay pen TDTP revised

        [Column("wna_totpens_rev")]
        [Display(Name = "Net pay pen TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetPayPenToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetPayPenToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_totpens_rev { get; set; }

        #endregion WNA_TOTPENS_REV - Net pay pen TDTP revised

        #region WNA_TOTNNPN - Not net pay pen TDTP

        [Column("wna_totnnpn")]
        [Display(Name = "Not net pay pen TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotNetPayPenToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totnnpn { get; set; }

        #endregion WNA_TOTNNPN - Not net pay pen TDTP

        #region WNA_TOTNNPN_REV - Not net pay pen TDTP revised

        [Column("wna_totnnpn_rev")]
        [Display(Name = "Not net pay pen TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotNetPayPenToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_totnnpn_rev { get; set; }

        #endregion WNA_TOTNNPN_REV - Not net pay pen TDTP revised

        #region WNA_TOTBFT - Benf. taxed TDTP

        [Column("wna_totbft")]
        [Display(Name = "Benf. taxed TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxedToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BenfTaxedToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_totbft { get; set; }

        #endregion WNA_TOTBFT - Benf. taxed TDTP

        #region WNA_TOTBFT_REV - Benf. taxed TDTP revised

        [Column("wna_totbft_rev")]
        [Display(Name = "Benf. taxed TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxedToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BenfTaxedToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_totbft_rev { get; set; }

        #endregion WNA_TOTBFT_REV - Benf. taxed TDTP revised

        #region WNA_SLFLAG - Student loan plan 1

        /// <summary>
        /// Plan 1 flag. Plans 2 and 4 are separate bool columns, so any combination can be set at
        /// once.
        /// </summary>
        [Column("wna_slflag")]
        [Display(Name = "Student loan plan 1")]
        public virtual bool StudentLoanPlan1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan1' instead.", true)]
        public virtual bool _wna_slflag { get; set; }

        #endregion WNA_SLFLAG - Student loan plan 1

        #region WNA_SLFLAG_REV - Student loan plan 1 revised

        [Column("wna_slflag_rev")]
        [Display(Name = "Student loan plan 1 revised")]
        public virtual bool StudentLoanPlan1Revised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan1Revised' instead.", true)]
        public virtual bool _wna_slflag_rev { get; set; }

        #endregion WNA_SLFLAG_REV - Student loan plan 1 revised

        #region WNA_SLFLAG2 - Student loan plan 2

        /// <summary>
        /// Plan 2 flag with its own revised twin. The plan 4 pair is declared further down, after
        /// the audit columns.
        /// </summary>
        [Column("wna_slflag2")]
        [Display(Name = "Student loan plan 2")]
        public virtual bool StudentLoanPlan2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan2' instead.", true)]
        public virtual bool _wna_slflag2 { get; set; }

        #endregion WNA_SLFLAG2 - Student loan plan 2

        #region WNA_SLFLAG2_REV - Student loan plan 2 revised

        [Column("wna_slflag2_rev")]
        [Display(Name = "Student loan plan 2 revised")]
        public virtual bool StudentLoanPlan2Revised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan2Revised' instead.", true)]
        public virtual bool _wna_slflag2_rev { get; set; }

        #endregion WNA_SLFLAG2_REV - Student loan plan 2 revised

        #region WNA_SLCFWD - Student loan TDTP

        [Column("wna_slcfwd")]
        [Display(Name = "Student loan TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StudentLoanToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_slcfwd { get; set; }

        #endregion WNA_SLCFWD - Student loan TDTP

        #region WNA_SLCFWD_REV - Student loan TDTP revised

        [Column("wna_slcfwd_rev")]
        [Display(Name = "Student loan TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StudentLoanToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_slcfwd_rev { get; set; }

        #endregion WNA_SLCFWD_REV - Student loan TDTP revised

        #region WNA_PLFLAG - Post-graduate loan

        /// <summary>
        /// Postgraduate loan flag. The running total sits in PostgradLoanToDateThisPeriod, which
        /// has the standard money bounds.
        /// </summary>
        [Column("wna_plflag")]
        [Display(Name = "Postgrad. loan")]
        public virtual bool PostgradLoan { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostgradLoan' instead.", true)]
        public virtual bool _wna_plflag { get; set; }

        #endregion WNA_PLFLAG - Post-graduate loan

        #region WNA_PLFLAG_REV - Post-graduate loan revised

        [Column("wna_plflag_rev")]
        [Display(Name = "Postgrad. loan revised")]
        public virtual bool PostgradLoanRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostgradLoanRevised' instead.", true)]
        public virtual bool _wna_plflag_rev { get; set; }

        #endregion WNA_PLFLAG_REV - Post-graduate loan revised

        #region WNA_PLCFWD - Post-graduate loan TDTP

        [Column("wna_plcfwd")]
        [Display(Name = "Postgrad. loan TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostgradLoanToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostgradLoanToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_plcfwd { get; set; }

        #endregion WNA_PLCFWD - Post-graduate loan TDTP

        #region WNA_PLCFWD_REV - Post-graduate loan TDTP revised

        [Column("wna_plcfwd_rev")]
        [Display(Name = "Postgrad. loan TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostgradLoanToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostgradLoanToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_plcfwd_rev { get; set; }

        #endregion WNA_PLCFWD_REV - Post-graduate loan TDTP revised

        #region WNA_FLEXPEN - Flex pension

        /// <summary>
        /// Bool pair with FlexPensionRevised. The flexible payment amounts are the two revised-only
        /// decimal columns below.
        /// </summary>
        [Column("wna_flexpen")]
        [Display(Name = "Flex. pen.")]
        public virtual bool FlexPension { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FlexPension' instead.", true)]
        public virtual bool _wna_flexpen { get; set; }

        #endregion WNA_FLEXPEN - Flex pension

        #region WNA_FLEXPEN_REV - Flex pension revised

        [Column("wna_flexpen_rev")]
        [Display(Name = "Flex. pen. revised")]
        public virtual bool FlexPensionRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FlexPensionRevised' instead.", true)]
        public virtual bool _wna_flexpen_rev { get; set; }

        #endregion WNA_FLEXPEN_REV - Flex pension revised

        #region WNA_PENDB - Pension death benefit

        [Column("wna_pendb")]
        [Display(Name = "Pen. death benf.")]
        public virtual bool PensionDeathBenf { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionDeathBenf' instead.", true)]
        public virtual bool _wna_pendb { get; set; }

        #endregion WNA_PENDB - Pension death benefit

        #region WNA_PENDB_REV - Pension death benefit revised

        [Column("wna_pendb_rev")]
        [Display(Name = "Pen. death benf. revised")]
        public virtual bool PensionDeathBenfRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionDeathBenfRevised' instead.", true)]
        public virtual bool _wna_pendb_rev { get; set; }

        #endregion WNA_PENDB_REV - Pension death benefit revised

        #region WNA_PENSIH - Pension ill health

        [Column("wna_pensih")]
        [Display(Name = "Pen. ill health")]
        public virtual bool PensionIllHealth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionIllHealth' instead.", true)]
        public virtual bool _wna_pensih { get; set; }

        #endregion WNA_PENSIH - Pension ill health

        #region WNA_PENSIH_REV - Pension ill health revised

        [Column("wna_pensih_rev")]
        [Display(Name = "Pen. ill health revised")]
        public virtual bool PensionIllHealthRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionIllHealthRevised' instead.", true)]
        public virtual bool _wna_pensih_rev { get; set; }

        #endregion WNA_PENSIH_REV - Pension ill health revised

        #region WNA_SIHTXB - Flexible pay. tax. revised

        /// <summary>
        /// The column name ends in _rev and there is no un-revised property for it, so Fields lists
        /// only FlexTaxablePaymentRevised.
        /// </summary>
        [Column("wna_sihtxb_rev")]
        [Display(Name = "Flex. taxable pay. revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FlexTaxablePaymentRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FlexTaxablePaymentRevised' instead.", true)]
        public virtual decimal _wna_sihtxb_rev { get; set; }

        #endregion WNA_SIHTXB - Flexible pay. tax. revised

        #region WNA_SIHNTX - Flexible pay. non-tax. revised

        /// <summary>
        /// Like the taxable one above, only the revised non-taxable amount is mapped.
        /// </summary>
        [Column("wna_sihntx_rev")]
        [Display(Name = "Flex. non-tax. pay. revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FlexNonTaxPaymentRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FlexNonTaxPaymentRevised' instead.", true)]
        public virtual decimal _wna_sihntx_rev { get; set; }

        #endregion WNA_SIHNTX - Flexible pay. non-tax. revised

        #region WNA_CLASS1A - Class 1A TDTP

        [Column("wna_class1a")]
        [Display(Name = "Class 1A TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Class1aToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_class1a { get; set; }

        #endregion WNA_CLASS1A - Class 1A TDTP

        #region WNA_CLASS1A_REV - Class 1A TDTP revised

        [Column("wna_class1a_rev")]
        [Display(Name = "Class 1A TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Class1aToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_class1a_rev { get; set; }

        #endregion WNA_CLASS1A_REV - Class 1A TDTP revised

        #region WNA_TRIVC_REV - Trivial commutation pension revised

        /// <summary>
        /// A bool, unlike the three TrivComm amounts that follow. All four exist only in revised
        /// form.
        /// </summary>
        [Column("wna_trivc_rev")]
        [Display(Name = "Triv. comm. pen. revised")]
        public virtual bool TrivCommPensionRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TrivCommPensionRevised' instead.", true)]
        public virtual bool _wna_trivc_rev { get; set; }

        #endregion WNA_TRIVC_REV - Trivial commutation pension revised

        #region WNA_TRVCMA_REV - Trivial commutation A revised

        /// <summary>
        /// Decimal amount with the standard money bounds. The B and C columns below follow the same
        /// pattern.
        /// </summary>
        [Column("wna_trvcma_rev")]
        [Display(Name = "Triv. comm. A revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TrivCommARevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TrivCommARevised' instead.", true)]
        public virtual decimal _wna_trvcma_rev { get; set; }

        #endregion WNA_TRVCMA_REV - Trivial commutation A revised

        #region WNA_TRVCMB_REV - Trivial commutation B revised

        [Column("wna_trvcmb_rev")]
        [Display(Name = "Triv. comm. B revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TrivCommBRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TrivCommBRevised' instead.", true)]
        public virtual decimal _wna_trvcmb_rev { get; set; }

        #endregion WNA_TRVCMB_REV - Trivial commutation B revised

        #region WNA_TRVCMC_REV - Trivial commutation C revised

        [Column("wna_trvcmc_rev")]
        [Display(Name = "Triv. comm. C revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TrivCommCRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TrivCommCRevised' instead.", true)]
        public virtual decimal _wna_trvcmc_rev { get; set; }

        #endregion WNA_TRVCMC_REV - Trivial commutation C revised

        #region WNA_IRREGPY - Irregular pay.

        [Column("wna_irregpy")]
        [Display(Name = "Irregular pay.")]
        public virtual bool IrregularPayment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IrregularPayment' instead.", true)]
        public virtual bool _wna_irregpy { get; set; }

        #endregion WNA_IRREGPY - Irregular pay.

        #region WNA_IRREGPY_REV - Irregular pay. revised

        [Column("wna_irregpy_rev")]
        [Display(Name = "Irregular pay. revised")]
        public virtual bool IrregularPaymentRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IrregularPaymentRevised' instead.", true)]
        public virtual bool _wna_irregpy_rev { get; set; }

        #endregion WNA_IRREGPY_REV - Irregular pay. revised

        #region WNA_PYNONI - Pension pay. non-ind.

        [Column("wna_pynoni")]
        [Display(Name = "Pen. pay. non-ind.")]
        public virtual bool PensionPaymentNonInd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionPaymentNonInd' instead.", true)]
        public virtual bool _wna_pynoni { get; set; }

        #endregion WNA_PYNONI - Pension pay. non-ind.

        #region WNA_PYNONI_REV - Pension pay. non-ind. revised

        [Column("wna_pynoni_rev")]
        [Display(Name = "Pen. pay. non-ind. revised")]
        public virtual bool PensionPaymentNonIndRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionPaymentNonIndRevised' instead.", true)]
        public virtual bool _wna_pynoni_rev { get; set; }

        #endregion WNA_PYNONI_REV - Pension pay. non-ind. revised

        #region WNA_OCCPEN - Occ. pen. or ann.

        [Column("wna_occpen")]
        [Display(Name = "Occ. pen. or ann.")]
        public virtual bool OccPensionOrAnn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OccPensionOrAnn' instead.", true)]
        public virtual bool _wna_occpen { get; set; }

        #endregion WNA_OCCPEN - Occ. pen. or ann.

        #region WNA_OCCPEN_REV - Occ. pen. or ann. revised

        [Column("wna_occpen_rev")]
        [Display(Name = "Occ. pen. or ann. revised")]
        public virtual bool OccPensionOrAnnRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OccPensionOrAnnRevised' instead.", true)]
        public virtual bool _wna_occpen_rev { get; set; }

        #endregion WNA_OCCPEN_REV - Occ. pen. or ann. revised

        #region WNA_OFFPAY - Off-payroll worker

        [Column("wna_offpay")]
        [Display(Name = "Off-payroll worker")]
        public virtual bool OffPayrollWorker { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OffPayrollWorker' instead.", true)]
        public virtual bool _wna_offpay { get; set; }

        #endregion WNA_OFFPAY - Off-payroll worker

        #region WNA_OFFPAY_REV - Off-payroll worker revised

        [Column("wna_offpay_rev")]
        [Display(Name = "Off-payroll worker revised")]
        public virtual bool OffPayrollWorkerRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OffPayrollWorkerRevised' instead.", true)]
        public virtual bool _wna_offpay_rev { get; set; }

        #endregion WNA_OFFPAY_REV - Off-payroll worker revised

        #region WNA_CSTCDE - Dept./CC as at EOY

        /// <summary>
        /// Department or cost-centre code string, blanked by default.
        /// </summary>
        [Column("wna_cstcde")]
        [Display(Name = "Dept./CC as at EOY")]
        public virtual string DeptCcAsAtEoy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeptCcAsAtEoy' instead.", true)]
        public virtual string _wna_cstcde { get; set; }

        #endregion WNA_CSTCDE - Dept./CC as at EOY

        #region WNA_PROF - Profile

        /// <summary>
        /// Decimal limited to -99 to 999. Nothing in this class joins it to the PayrollProfile
        /// navigation property.
        /// </summary>
        [Column("wna_prof")]
        [Display(Name = "Profile as at EOY")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProfileAsAtEoy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProfileAsAtEoy' instead.", true)]
        public virtual decimal _wna_prof { get; set; }

        #endregion WNA_PROF - Profile

        #region SQ_CRDATE

        /// <summary>
        /// The sq_crdate audit date. It is nullable, unlike RecordCreationDate, and is not set by
        /// SetDefaultValues.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        #endregion SQ_CRDATE

        #region SQ_CRTIME

        /// <summary>
        /// Stored as a string, not a time type, and blanked by default. Its format is not checked
        /// here.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        #endregion SQ_CRTIME

        #region SQ_CRUSER

        [Column("sq_cruser")]
        [Display(Name = "User created")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        #endregion SQ_CRUSER

        #region SQ_AMDATE

        /// <summary>
        /// Nullable amendment date with no automatic update in this class. Whoever amends the
        /// record must set it.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date last amended")]
        public virtual DateTime? DateLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmended' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        #endregion SQ_AMDATE

        #region SQ_AMTIME

        [Column("sq_amtime")]
        [Display(Name = "Time last amended")]
        public virtual string TimeLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmended' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        #endregion SQ_AMTIME

        #region SQ_AMUSER

        [Column("sq_amuser")]
        [Display(Name = "User last amended")]
        public virtual string UserLastAmended { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        #endregion SQ_AMUSER

        #region WNA_SLFLAG4 - Student loan plan 4

        /// <summary>
        /// Declared after the audit columns, but its place in the class has no effect on mapping or
        /// copying.
        /// </summary>
        [Column("wna_slflag4")]
        [Display(Name = "Student loan plan 4")]
        public virtual bool StudentLoanPlan4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan4' instead.", true)]
        public virtual bool _wna_slflag4 { get; set; }

        #endregion WNA_SLFLAG4 - Student loan plan 4

        #region WNA_SLFLAG4_REV - Student loan plan 4 revised

        [Column("wna_slflag4_rev")]
        [Display(Name = "Student loan plan 4 revised")]
        public virtual bool StudentLoanPlan4Revised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanPlan4Revised' instead.", true)]
        public virtual bool _wna_slflag4_rev { get; set; }

        #endregion WNA_SLFLAG4_REV - Student loan plan 4 revised

        #region WNA_EOYGRP - Group at EOY

        /// <summary>
        /// Group code as at year end, blanked by default, separate from PayrollGroup.
        /// </summary>
        [Column("wna_eoygrp")]
        [Display(Name = "Group at EOY")]
        public virtual string GroupAtEoy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GroupAtEoy' instead.", true)]
        public virtual string _wna_eoygrp { get; set; }

        #endregion WNA_EOYGRP - Group at EOY

        #region WNA_FREEP - Freeport Relief

        /// <summary>
        /// Bool relief flag, false on a new instance, with no revised twin.
        /// </summary>
        [Column("wna_freep")]
        [Display(Name = "Freeport Relief")]
        public virtual bool FreeportRelief { get; set; }

        [NotMapped]
        [Obsolete("Use property 'FreeportRelief' instead.", true)]
        public virtual bool _wna_freep { get; set; }

        #endregion WNA_FREEP - Freeport Relief

        #region WNA_APRN - Apprentice

        [Column("wna_aprn")]
        [Display(Name = "Apprentice")]
        public virtual bool Apprentice { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Apprentice' instead.", true)]
        public virtual bool _wna_aprn { get; set; }

        #endregion WNA_APRN - Apprentice

        #region WNA_VT1ST - Veteran first day

        [Column("wna_vt1st")]
        [Display(Name = "Veteran first day")]
        public virtual DateTime? VeteranFirstDay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VeteranFirstDay' instead.", true)]
        public virtual DateTime? _wna_vt1st { get; set; }

        #endregion WNA_VT1ST - Veteran first day

        #region WNA_IZENR - IZENR Relief

        /// <summary>
        /// Another relief flag with no revised twin, copied only through Fields.IzenrRelief.
        /// </summary>
        [Column("wna_izenr")]
        [Display(Name = "IZENR Relief")]
        public virtual bool IzenrRelief { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IzenrRelief' instead.", true)]
        public virtual bool _wna_izenr { get; set; }

        #endregion WNA_IZENR - IZENR Relief

        #region WNA_PCELS - Pension Comm Lump Sum

        [Column("wna_pcels")]
        [Display(Name = "Pension Comm Lump Sum")]
        public virtual bool PensionCommLumpSum { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionCommLumpSum' instead.", true)]
        public virtual bool _wna_pcels { get; set; }

        #endregion WNA_PCELS - Pension Comm Lump Sum

        #region WNA_PCELS_REV

        /// <summary>
        /// Revised twin of PensionCommLumpSum, spelled Revision in both the property and the Fields
        /// member.
        /// </summary>
        [Column("wna_pcels_rev")]
        [Display(Name = "Pension Comm Lump Sum Revision")]
        public virtual bool PensionCommLumpSumRevision { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionCommLumpSumRevision' instead.", true)]
        public virtual bool _wna_pcels_rev { get; set; }

        #endregion WNA_PCELS_REV

        #region WNA_SALS - Stand Alone Lump Sum

        [Column("wna_sals")]
        [Display(Name = "Stand Alone Lump Sum")]
        public virtual bool StandAloneLumpSum { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StandAloneLumpSum' instead.", true)]
        public virtual bool _wna_sals { get; set; }

        #endregion WNA_SALS - Stand Alone Lump Sum

        #region WNA_SALS_REV

        /// <summary>
        /// Revised twin of StandAloneLumpSum, again spelled Revision.
        /// </summary>
        [Column("wna_sals_rev")]
        [Display(Name = "Stand Alone Lump Sum Revision")]
        public virtual bool StandAloneLumpSumRevision { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StandAloneLumpSumRevision' instead.", true)]
        public virtual bool _wna_sals_rev { get; set; }

        #endregion WNA_SALS_REV

        #region WNA_SNLP - SNCP TDTP

        /// <summary>
        /// Running total with the standard money bounds, paired with SncpToDateThisPeriodRevised
        /// below.
        /// </summary>
        [Column("wna_snlp")]
        [Display(Name = "SNCP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SncpToDateThisPeriod' instead.", true)]
        public virtual decimal _wna_snlp { get; set; }

        #endregion WNA_SNLP - SNCP TDTP

        #region WNA_SNLP_REV - SNCP TDTP revised

        [Column("wna_snlp_rev")]
        [Display(Name = "SNCP TDTP revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpToDateThisPeriodRevised { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SncpToDateThisPeriodRevised' instead.", true)]
        public virtual decimal _wna_snlp_rev { get; set; }

        #endregion WNA_SNLP_REV - SNCP TDTP revised

        #region DATECREATED

        /// <summary>
        /// A non-nullable DateTime marked OperaRequired. A parameterless-constructed instance holds
        /// DateTime.MinValue here until SetDefaultValues or a load sets it. Into never copies it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        #endregion DATECREATED

        #region DATEMODIFIED

        /// <summary>
        /// Set alongside RecordCreationDate by SetDefaultValues. Like it, it is required and is
        /// left out of Into.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        #endregion DATEMODIFIED

        #region STATE

        /// <summary>
        /// Short state code: 1 Active, 2 Deleted, 3 Transaction through RecordStatusType. It is
        /// required, and SetDefaultValues sets 1.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion STATE

        #region PayrollEeNiArchives

        /// <summary>
        /// Child NI archive rows. Neither constructor initialises the collection, so it stays null
        /// unless it is loaded or assigned.
        /// </summary>
        [Display(Name = "Collection of EE NI Archives")]
        public virtual ICollection<PayrollEeNiArchive> PayrollEeNiArchives { get; set; }

        #endregion PayrollEeNiArchives

        #endregion DATABASE COLUMNS

        #region VIRTUAL FOREIGN KEYS

        #region PayrollEmployee

        /// <summary>
        /// Mapped string for the employee foreign key. The PayrollEmployee getter only runs its
        /// lookup while this value is null; when it holds a value, the getter returns the cached
        /// employee without querying.
        /// </summary>
        [Column("_fk_company_wenarc_wname_payrollemployee_wn_ref")]
        [Display(Name = "Foreign key field for wname to wenarc - PayrollEmployee to PayrollEeMainArchives")]
        public virtual string _VirtualForeignKeyForfkcompanywenarcwnamepayrollemployeewnref { get; set; }

        /// <summary>
        /// Compile-time-blocked twin of the foreign-key property, following the same Obsolete and
        /// NotMapped pattern as the column twins.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanywenarcwnamepayrollemployeewnref' instead.", true)]
        public virtual string __fk_company_wenarc_wname_payrollemployee_wn_ref { get; set; }

        /// <summary>
        /// Cache shared by the PayrollEmployee getter, its setter and PreSave. It holds null both
        /// before a lookup and after a lookup that finds nothing.
        /// </summary>
        private PayrollEmployee __PayrollEmployee = null;
        /// <summary>
        /// Set by either a lookup or an assignment. Once true, the getter never queries again, even
        /// if EmployeeReference changes afterwards.
        /// </summary>
        private bool __FetchedPayrollEmployee = false;

        /// <summary>
        /// Lazy link to the employee. Reading it may query the parent context once, and writing it
        /// pins the value and drives PreSave.
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee PayrollEmployee
        {
            get
            {
                // All three conditions must hold for a lookup: not yet fetched, no foreign-key
                // value, and nothing cached. Any assignment, including null, sets the flag and
                // blocks it.
                if (!__FetchedPayrollEmployee && _VirtualForeignKeyForfkcompanywenarcwnamepayrollemployeewnref == null && __PayrollEmployee == null)
                {
                    // The cast yields null when there is no context. It throws
                    // InvalidCastException if ParentContext is some other context type.
                    var parentContext = ((CompanyDatabase)this.ParentContext);

                    if (parentContext == null)
                    {
                        // Reached only when a lookup is actually needed. A detached instance whose
                        // employee was assigned, or whose foreign-key value is set, returns
                        // without reaching this throw.
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Matches on EmployeeReference as it stands at the first read and takes the
                    // first match or null. With no match the null is cached, so later reads return
                    // null without another query.
                    this.__PayrollEmployee = parentContext.PayrollEmployees.Where(p => p.EmployeeReference == this.EmployeeReference).FirstOrDefault();
                    // Marking fetched even when nothing was found stops repeated lookups. PreSave
                    // still skips, because the cache is null.
                    this.__FetchedPayrollEmployee = true;
                }

                // Returns the cache whether or not a lookup ran. On the skip paths this can be
                // null even when a matching employee exists.
                return __PayrollEmployee;
            }

            set
            {
                // Assigning marks the link fetched, so the getter will not look up over it. A
                // non-null value makes PreSave copy that employee's reference into
                // EmployeeReference.
                this.__FetchedPayrollEmployee = true;
                this.__PayrollEmployee = value;
            }
        }

        #endregion PayrollEmployee

        #region PayrollProfile

        /// <summary>
        /// Plain auto-property with no loading logic in this class. It stays null unless set or
        /// filled by the loader.
        /// </summary>
        [Display(Name = "Profile")]
        public virtual PayrollProfile PayrollProfile { get; set; }

        #endregion PayrollProfile

        #endregion VIRTUAL FOREIGN KEYS

        #region ENUMERATED TYPES

        #region RecordStatusType - State

        /// <summary>
        /// Not mapped to a column. It decodes and encodes the RecordStatus short code.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Checks the codes in order 1, 2, 3. Example: a status of 2 returns Deleted.
                if (RecordStatus == 1)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == 2)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3)
                    return RecordStatusTypes.Transaction;

                // Any code outside 1 to 3 lands here, including the 0 left by the parameterless
                // constructor.
                return RecordStatusTypes.UnknownType;
            }

            set
            {
                switch (value)
                {
                    // Writes 1, the same code SetDefaultValues stores for a new record.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;

                    // Writes 2, which the getter reads back as Deleted.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion RecordStatusType - State

        #region PayFrequencyEnum - Pay frequency

        /// <summary>
        /// Unmapped view of PayFrequency as an enum. The getter trims the stored code before each
        /// comparison, and the setter writes the bare code. PayFrequency must be non-null when this
        /// is read.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Pay frequency")]
        public PayrollEeMainArchivePayFrequencyEnums PayFrequencyEnum
        {
            get
            {
                // Each branch trims again, so up to five trims run for one read. Example: " W"
                // fails the first four tests and returns Weekly.
                if (this.PayFrequency.Trim() == "")
                    return PayrollEeMainArchivePayFrequencyEnums.NotPaid;
                else if (this.PayFrequency.Trim() == "2")
                    return PayrollEeMainArchivePayFrequencyEnums.TwoWeekly;
                else if (this.PayFrequency.Trim() == "4")
                    return PayrollEeMainArchivePayFrequencyEnums.FourWeekly;
                else if (this.PayFrequency.Trim() == "M")
                    return PayrollEeMainArchivePayFrequencyEnums.Monthly;
                else if (this.PayFrequency.Trim() == "W")
                    return PayrollEeMainArchivePayFrequencyEnums.Weekly;

                // Any code other than the five known ones, such as "X" or lowercase "m", returns
                // Unknown, since == compares ordinally and case-sensitively.
                return PayrollEeMainArchivePayFrequencyEnums.Unknown;
            }

            set
            {
                // Setting Unknown, or any value without a case, matches nothing and leaves
                // PayFrequency as it was.
                switch (value)
                {
                    // NotPaid writes the empty string, which is also what SetDefaultValues stores,
                    // so new records read as NotPaid.
                    case PayrollEeMainArchivePayFrequencyEnums.NotPaid:
                        PayFrequency = "";
                        break;

                    case PayrollEeMainArchivePayFrequencyEnums.TwoWeekly:
                        PayFrequency = "2";
                        break;

                    case PayrollEeMainArchivePayFrequencyEnums.FourWeekly:
                        PayFrequency = "4";
                        break;

                    case PayrollEeMainArchivePayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;

                    case PayrollEeMainArchivePayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Text counterpart of PayFrequencyEnum, built from the same trimmed comparisons and with
        /// no setter.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Pay frequency")]
        public virtual string PayFrequencyDisplayText
        {
            get
            {
                // Example: "4" returns "4-Weekly", and an empty or all-space code returns "Not
                // Paid".
                if (this.PayFrequency.Trim() == "")
                    return "Not Paid";
                else if (this.PayFrequency.Trim() == "2")
                    return "2-Weekly";
                else if (this.PayFrequency.Trim() == "4")
                    return "4-Weekly";
                else if (this.PayFrequency.Trim() == "M")
                    return "Monthly";
                else if (this.PayFrequency.Trim() == "W")
                    return "Weekly";

                // An unrecognised code gives the empty string, which no known code produces, so ""
                // here means the stored code was not one of the five.
                return "";
            }
        }

        #endregion PayFrequencyEnum - Pay frequency

        #region TaxYearRevisedEnum - Tax year revised

        /// <summary>
        /// Decodes the decimal TaxYearRevised. The comparisons are numeric, so 1.0m reads as
        /// RevisedNotInFPS while 1.5m reads as Unknown.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Tax year revised")]
        public PayrollEeMainArchiveTaxYearRevisedEnums TaxYearRevisedEnum
        {
            get
            {
                // 0 is the default for a new instance, so unrevised records read as NotRevised
                // without any set-up.
                if (this.TaxYearRevised == 0)
                    return PayrollEeMainArchiveTaxYearRevisedEnums.NotRevised;
                else if (this.TaxYearRevised == 1)
                    return PayrollEeMainArchiveTaxYearRevisedEnums.RevisedNotInFPS;
                else if (this.TaxYearRevised == 2)
                    return PayrollEeMainArchiveTaxYearRevisedEnums.RevisedAndInFPS;

                return PayrollEeMainArchiveTaxYearRevisedEnums.Unknown;
            }

            set
            {
                // Writes 0, 1 or 2. Unknown has no case and leaves TaxYearRevised unchanged.
                switch (value)
                {
                    case PayrollEeMainArchiveTaxYearRevisedEnums.NotRevised:
                        TaxYearRevised = 0;
                        break;

                    case PayrollEeMainArchiveTaxYearRevisedEnums.RevisedNotInFPS:
                        TaxYearRevised = 1;
                        break;

                    case PayrollEeMainArchiveTaxYearRevisedEnums.RevisedAndInFPS:
                        TaxYearRevised = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Text counterpart of TaxYearRevisedEnum for the same three codes, with no setter.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Tax year revised")]
        public virtual string TaxYearRevisedDisplayText
        {
            get
            {
                // Example: a TaxYearRevised of 2 returns "Revised (included in a prior year FPS)".
                if (this.TaxYearRevised == 0)
                    return "Not revised";
                else if (this.TaxYearRevised == 1)
                    return "Revised (not yet included in prior year FPS)";
                else if (this.TaxYearRevised == 2)
                    return "Revised (included in a prior year FPS)";

                return "0";
            }
        }

        #endregion TaxYearRevisedEnum

        #region LeaverStatusEnum - Leaver status

        /// <summary>
        /// Decodes the seven LeaverStatus codes after trimming. Example: "D" returns
        /// EmployeeHasLeft, and "x" returns Unknown because the match is case-sensitive.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Leaver status")]
        public PayrollEeMainArchiveLeaverStatusEnums LeaverStatusEnum
        {
            get
            {
                // An empty or all-space code means NotLeft. A null code throws here, because Trim
                // is called before any comparison.
                if (this.LeaverStatus.Trim() == "")
                    return PayrollEeMainArchiveLeaverStatusEnums.NotLeft;
                else if (this.LeaverStatus.Trim() == "L")
                    return PayrollEeMainArchiveLeaverStatusEnums.LeaverThisPeriod;
                else if (this.LeaverStatus.Trim() == "D")
                    return PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasLeft;
                else if (this.LeaverStatus.Trim() == "H")
                    return PayrollEeMainArchiveLeaverStatusEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting;
                else if (this.LeaverStatus.Trim() == "I")
                    return PayrollEeMainArchiveLeaverStatusEnums.InterimLeaver;
                else if (this.LeaverStatus.Trim() == "R")
                    return PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasBeenReInstated;
                else if (this.LeaverStatus.Trim() == "X")
                    return PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate;

                // Reached for any code outside the seven letters handled above.
                return PayrollEeMainArchiveLeaverStatusEnums.Unknown;
            }

            set
            {
                // Each named value writes its single-letter code, or "" for NotLeft. Unknown
                // matches no case and leaves the string unchanged.
                switch (value)
                {
                    case PayrollEeMainArchiveLeaverStatusEnums.NotLeft:
                        LeaverStatus = "";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.LeaverThisPeriod:
                        LeaverStatus = "L";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasLeft:
                        LeaverStatus = "D";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting:
                        LeaverStatus = "H";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.InterimLeaver:
                        LeaverStatus = "I";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasBeenReInstated:
                        LeaverStatus = "R";
                        break;

                    case PayrollEeMainArchiveLeaverStatusEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate:
                        LeaverStatus = "X";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of LeaverStatus using the same seven codes. Example: "H" returns the text
        /// about details retained for reporting.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Leaver status")]
        public virtual string LeaverStatusDisplayText
        {
            get
            {
                // The trimmed empty code gives "Not Left", so a defaulted record shows that text.
                if (this.LeaverStatus.Trim() == "")
                    return "Not Left";
                else if (this.LeaverStatus.Trim() == "L")
                    return "Leaver this period";
                else if (this.LeaverStatus.Trim() == "D")
                    return "Employee has left";
                else if (this.LeaverStatus.Trim() == "H")
                    return "Employee left in previous year, details are retained for reporting";
                else if (this.LeaverStatus.Trim() == "I")
                    return "Interim leaver";
                else if (this.LeaverStatus.Trim() == "R")
                    return "Employee has been re-instated";
                else if (this.LeaverStatus.Trim() == "X")
                    return "Employee has left, details will be erased from file on the next update";

                return "";
            }
        }

        #endregion LeaverStatusEnum - Leaver status

        #region LeaverStatusRevisedEnum - Leaver status revised

        /// <summary>
        /// Same decoding as LeaverStatusEnum, but it reads and writes only LeaverStatusRevised.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Leaver status revised")]
        public PayrollEeMainArchiveLeaverStatusRevisedEnums LeaverStatusRevisedEnum
        {
            get
            {
                // Example: LeaverStatusRevised "R" returns EmployeeHasBeenReInstated regardless of
                // what LeaverStatus holds.
                if (this.LeaverStatusRevised.Trim() == "")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.NotLeft;
                else if (this.LeaverStatusRevised.Trim() == "L")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.LeaverThisPeriod;
                else if (this.LeaverStatusRevised.Trim() == "D")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasLeft;
                else if (this.LeaverStatusRevised.Trim() == "H")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting;
                else if (this.LeaverStatusRevised.Trim() == "I")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.InterimLeaver;
                else if (this.LeaverStatusRevised.Trim() == "R")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasBeenReInstated;
                else if (this.LeaverStatusRevised.Trim() == "X")
                    return PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate;

                return PayrollEeMainArchiveLeaverStatusRevisedEnums.Unknown;
            }

            set
            {
                switch (value)
                {
                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.NotLeft:
                        LeaverStatusRevised = "";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.LeaverThisPeriod:
                        LeaverStatusRevised = "L";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasLeft:
                        LeaverStatusRevised = "D";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeLeftInPreviousYearDetailsAreRetainedForReporting:
                        LeaverStatusRevised = "H";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.InterimLeaver:
                        LeaverStatusRevised = "I";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasBeenReInstated:
                        LeaverStatusRevised = "R";
                        break;

                    case PayrollEeMainArchiveLeaverStatusRevisedEnums.EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate:
                        LeaverStatusRevised = "X";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of the revised leaver code, with the same wording as LeaverStatusDisplayText.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Leaver status revised")]
        public virtual string LeaverStatusRevisedDisplayText
        {
            get
            {
                if (this.LeaverStatusRevised.Trim() == "")
                    return "Not Left";
                else if (this.LeaverStatusRevised.Trim() == "L")
                    return "Leaver this period";
                else if (this.LeaverStatusRevised.Trim() == "D")
                    return "Employee has left";
                else if (this.LeaverStatusRevised.Trim() == "H")
                    return "Employee left in previous year, details are retained for reporting";
                else if (this.LeaverStatusRevised.Trim() == "I")
                    return "Interim leaver";
                else if (this.LeaverStatusRevised.Trim() == "R")
                    return "Employee has been re-instated";
                else if (this.LeaverStatusRevised.Trim() == "X")
                    return "Employee has left, details will be erased from file on the next update";

                return "";
            }
        }

        #endregion LeaverStatusRevisedEnum - Leaver status revised

        #region DirectorStatusEnum - Director status

        /// <summary>
        /// Three-way decode of DirectorStatus. The separate Director bool plays no part in it.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Director status")]
        public PayrollEeMainArchiveDirectorStatusEnums DirectorStatusEnum
        {
            get
            {
                // An empty code means Standard. Example: "S" returns PaymentOnAccount and "T"
                // returns Special.
                if (this.DirectorStatus.Trim() == "")
                    return PayrollEeMainArchiveDirectorStatusEnums.Standard;
                else if (this.DirectorStatus.Trim() == "S")
                    return PayrollEeMainArchiveDirectorStatusEnums.PaymentOnAccount;
                else if (this.DirectorStatus.Trim() == "T")
                    return PayrollEeMainArchiveDirectorStatusEnums.Special;

                return PayrollEeMainArchiveDirectorStatusEnums.Unknown;
            }

            set
            {
                // Standard writes "", so setting Standard and then reading back gives Standard.
                switch (value)
                {
                    case PayrollEeMainArchiveDirectorStatusEnums.Standard:
                        DirectorStatus = "";
                        break;

                    case PayrollEeMainArchiveDirectorStatusEnums.PaymentOnAccount:
                        DirectorStatus = "S";
                        break;

                    case PayrollEeMainArchiveDirectorStatusEnums.Special:
                        DirectorStatus = "T";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of DirectorStatus. An unrecognised code shows as the empty string.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Director status")]
        public virtual string DirectorStatusDisplayText
        {
            get
            {
                if (this.DirectorStatus.Trim() == "")
                    return "Standard";
                else if (this.DirectorStatus.Trim() == "S")
                    return "Payment on Account";
                else if (this.DirectorStatus.Trim() == "T")
                    return "Special";

                return "";
            }
        }

        #endregion DirectorStatusEnum - Director status

        #region DirectorStatusRevisedEnum - Director status revised

        /// <summary>
        /// Revised counterpart reading DirectorStatusRevised with the same three codes.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Director status revised")]
        public PayrollEeMainArchiveDirectorStatusRevisedEnums DirectorStatusRevisedEnum
        {
            get
            {
                if (this.DirectorStatusRevised.Trim() == "")
                    return PayrollEeMainArchiveDirectorStatusRevisedEnums.Standard;
                else if (this.DirectorStatusRevised.Trim() == "S")
                    return PayrollEeMainArchiveDirectorStatusRevisedEnums.PaymentOnAccount;
                else if (this.DirectorStatusRevised.Trim() == "T")
                    return PayrollEeMainArchiveDirectorStatusRevisedEnums.Special;

                return PayrollEeMainArchiveDirectorStatusRevisedEnums.Unknown;
            }

            set
            {
                switch (value)
                {
                    case PayrollEeMainArchiveDirectorStatusRevisedEnums.Standard:
                        DirectorStatusRevised = "";
                        break;

                    case PayrollEeMainArchiveDirectorStatusRevisedEnums.PaymentOnAccount:
                        DirectorStatusRevised = "S";
                        break;

                    case PayrollEeMainArchiveDirectorStatusRevisedEnums.Special:
                        DirectorStatusRevised = "T";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of DirectorStatusRevised, with the same wording as the unrevised display text.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Director status revised")]
        public virtual string DirectorStatusRevisedDisplayText
        {
            get
            {
                if (this.DirectorStatusRevised.Trim() == "")
                    return "Standard";
                else if (this.DirectorStatusRevised.Trim() == "S")
                    return "Payment on Account";
                else if (this.DirectorStatusRevised.Trim() == "T")
                    return "Special";

                return "";
            }
        }

        #endregion DirectorStatusRevisedEnum - Director status revised

        #region Week1Month1Enum - Week1/month1

        /// <summary>
        /// Two members differ only by case: no for "" and No for "N". The setter writes them back
        /// to those two codes, so a round trip keeps the distinction.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Week1/month1")]
        public PayrollEeMainArchiveWeek1Month1Enums Week1Month1Enum
        {
            get
            {
                // Example: "" returns no, "N" returns No and "Y" returns Yes. Any other code
                // returns Unknown.
                if (this.Week1Month1.Trim() == "")
                    return PayrollEeMainArchiveWeek1Month1Enums.no;
                else if (this.Week1Month1.Trim() == "N")
                    return PayrollEeMainArchiveWeek1Month1Enums.No;
                else if (this.Week1Month1.Trim() == "Y")
                    return PayrollEeMainArchiveWeek1Month1Enums.Yes;

                return PayrollEeMainArchiveWeek1Month1Enums.Unknown;
            }

            set
            {
                // Writing no stores "", matching the value SetDefaultValues gives new records.
                switch (value)
                {
                    case PayrollEeMainArchiveWeek1Month1Enums.no:
                        Week1Month1 = "";
                        break;

                    case PayrollEeMainArchiveWeek1Month1Enums.No:
                        Week1Month1 = "N";
                        break;

                    case PayrollEeMainArchiveWeek1Month1Enums.Yes:
                        Week1Month1 = "Y";
                        break;
                }
            }
        }

        /// <summary>
        /// Collapses "" and "N" to the same "No" text, so this property cannot tell the two apart.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Week1/month1")]
        public virtual string Week1Month1DisplayText
        {
            get
            {
                // Both of the first two branches return "No". Only "Y" gives "Yes".
                if (this.Week1Month1.Trim() == "")
                    return "No";
                else if (this.Week1Month1.Trim() == "N")
                    return "No";
                else if (this.Week1Month1.Trim() == "Y")
                    return "Yes";

                return "";
            }
        }

        #endregion Week1Month1Enum - Week1/month1

        #region Week1Month1RevisedEnum - Week1/month1 revised

        /// <summary>
        /// Revised counterpart reading Week1Month1Revised, with the same lowercase and uppercase no
        /// members.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Week1/month1 revised")]
        public PayrollEeMainArchiveWeek1Month1RevisedEnums Week1Month1RevisedEnum
        {
            get
            {
                if (this.Week1Month1Revised.Trim() == "")
                    return PayrollEeMainArchiveWeek1Month1RevisedEnums.no;
                else if (this.Week1Month1Revised.Trim() == "N")
                    return PayrollEeMainArchiveWeek1Month1RevisedEnums.No;
                else if (this.Week1Month1Revised.Trim() == "Y")
                    return PayrollEeMainArchiveWeek1Month1RevisedEnums.Yes;

                return PayrollEeMainArchiveWeek1Month1RevisedEnums.Unknown;
            }

            set
            {
                switch (value)
                {
                    case PayrollEeMainArchiveWeek1Month1RevisedEnums.no:
                        Week1Month1Revised = "";
                        break;

                    case PayrollEeMainArchiveWeek1Month1RevisedEnums.No:
                        Week1Month1Revised = "N";
                        break;

                    case PayrollEeMainArchiveWeek1Month1RevisedEnums.Yes:
                        Week1Month1Revised = "Y";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of Week1Month1Revised, with the same collapsing of "" and "N" to "No".
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Week1/month1 revised")]
        public virtual string Week1Month1RevisedDisplayText
        {
            get
            {
                if (this.Week1Month1Revised.Trim() == "")
                    return "No";
                else if (this.Week1Month1Revised.Trim() == "N")
                    return "No";
                else if (this.Week1Month1Revised.Trim() == "Y")
                    return "Yes";

                return "";
            }
        }

        #endregion Week1Month1RevisedEnum - Week1/month1 revised

        #region ScottishCodePrefixEnum

        /// <summary>
        /// Reads TaxStatus, not TaxCode. Although labelled a Scottish prefix, it has three
        /// outcomes: rUKTaxPayer, ScottishTaxpayer and WelshTaxpayer.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Scottish Code Prefix")]
        public PayrollEeMainArchiveScottishCodePrefixEnums ScottishCodePrefixEnum
        {
            get
            {
                // Example: TaxStatus "C" returns WelshTaxpayer. An empty code, the default,
                // returns rUKTaxPayer.
                if (this.TaxStatus.Trim() == "")
                    return PayrollEeMainArchiveScottishCodePrefixEnums.rUKTaxPayer;
                else if (this.TaxStatus.Trim() == "S")
                    return PayrollEeMainArchiveScottishCodePrefixEnums.ScottishTaxpayer;
                else if (this.TaxStatus.Trim() == "C")
                    return PayrollEeMainArchiveScottishCodePrefixEnums.WelshTaxpayer;

                return PayrollEeMainArchiveScottishCodePrefixEnums.Unknown;
            }

            set
            {
                // The cases are listed in a different order from the getter, but each writes its
                // own code independently. Unknown leaves TaxStatus unchanged.
                switch (value)
                {
                    case PayrollEeMainArchiveScottishCodePrefixEnums.ScottishTaxpayer:
                        TaxStatus = "S";
                        break;

                    case PayrollEeMainArchiveScottishCodePrefixEnums.rUKTaxPayer:
                        TaxStatus = "";
                        break;

                    case PayrollEeMainArchiveScottishCodePrefixEnums.WelshTaxpayer:
                        TaxStatus = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of TaxStatus. The empty code shows as "Rest of UK Tax Payer".
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Scottish Code Prefix")]
        public virtual string ScottishCodePrefixDisplayText
        {
            get
            {
                if (this.TaxStatus.Trim() == "")
                    return "Rest of UK Tax Payer";
                else if (this.TaxStatus.Trim() == "S")
                    return "Scottish Taxpayer";
                else if (this.TaxStatus.Trim() == "C")
                    return "Welsh Taxpayer";

                return "";
            }
        }

        #endregion ScottishCodePrefixEnum

        #region ScottishCodePrefixRevisedEnum

        /// <summary>
        /// Same decoding as ScottishCodePrefixEnum applied to TaxStatusRevised. It carries the same
        /// display label as the unrevised property.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        [Display(Name = "Scottish Code Prefix")]
        public PayrollEeMainArchiveScottishCodePrefixRevisedEnums ScottishCodePrefixRevisedEnum
        {
            get
            {
                // Example: TaxStatusRevised "S" returns ScottishTaxpayer whatever TaxStatus holds.
                if (this.TaxStatusRevised.Trim() == "")
                    return PayrollEeMainArchiveScottishCodePrefixRevisedEnums.rUKTaxPayer;
                else if (this.TaxStatusRevised.Trim() == "S")
                    return PayrollEeMainArchiveScottishCodePrefixRevisedEnums.ScottishTaxpayer;
                else if (this.TaxStatusRevised.Trim() == "C")
                    return PayrollEeMainArchiveScottishCodePrefixRevisedEnums.WelshTaxpayer;

                return PayrollEeMainArchiveScottishCodePrefixRevisedEnums.Unknown;
            }

            set
            {
                switch (value)
                {
                    case PayrollEeMainArchiveScottishCodePrefixRevisedEnums.ScottishTaxpayer:
                        TaxStatusRevised = "S";
                        break;

                    case PayrollEeMainArchiveScottishCodePrefixRevisedEnums.rUKTaxPayer:
                        TaxStatusRevised = "";
                        break;

                    case PayrollEeMainArchiveScottishCodePrefixRevisedEnums.WelshTaxpayer:
                        TaxStatusRevised = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// Text form of TaxStatusRevised. Codes other than "", "S" and "C" show as the empty
        /// string.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Scottish Code Prefix")]
        public virtual string ScottishCodePrefixRevisedDisplayText
        {
            get
            {
                if (this.TaxStatusRevised.Trim() == "")
                    return "Rest of UK Tax Payer";
                else if (this.TaxStatusRevised.Trim() == "S")
                    return "Scottish Taxpayer";
                else if (this.TaxStatusRevised.Trim() == "C")
                    return "Welsh Taxpayer";

                return "";
            }
        }

        #endregion ScottishCodePrefixRevisedEnum

        #endregion ENUMERATED TYPES
    }
}
