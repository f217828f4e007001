/*
 * Maps one row of the wepen table to a C# entity. Attributes bind each property to its column and
 * carry the range and required checks used for validation. The three-argument constructor stores
 * the parent database context, can blank every string column and stamp the status and record
 * dates, and can assign a new record id. The nested copy request reads one entity and writes
 * chosen columns into another, picking them through the Fields enum; when the source has a
 * context, it can build the target through that context. Computed properties turn the numeric code
 * columns into enums and display text, with setters that write the codes back. Obsolete shadow
 * properties named after the raw columns only point callers to the readable names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Represents a record in the Payroll Employee Pension Entries (wepen) table.
    /// </summary>
    [Table("wepen")]
    [DebuggerDisplay("PayrollEmpPensionDetail [EmployeeReference={EmployeeReference}, PensionSchemeCode={PensionSchemeCode}]")]
    public class PayrollEmpPensionDetail : CoreModelClass
    {

        #region Retrieve Methods
        /// <summary>
        /// Gets the database table name.
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Returns the same literal as the Table attribute on the class and as
            // GetDatabaseTableName. The instance override lets code holding only a CoreModelClass
            // reference find the table without knowing the concrete type. All three places must
            // change together if the table is renamed, because nothing ties them to one another.
            return "wepen";
        }

        /// <summary>
        /// Gets the database table name.
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers that have the type but no instance. It reads
            // no instance state, so it can only return the fixed name, and it must be kept equal
            // to both the override above and the Table attribute.
            return "wepen";
        }
        #endregion
        #region Constructors

        /// <summary>
        /// The auto-properties declared in this class have no initialisers, and this constructor
        /// assigns none. Unless something else sets them, strings are null, decimals are zero,
        /// bools are false, nullable dates are null, and the two record dates are
        /// DateTime.MinValue. RecordStatus is 0, which RecordStatusType reads as UnknownType.
        /// AsPayrollEmpPensionDetail falls back to this constructor when the source entity has no
        /// context.
        /// </summary>
        public PayrollEmpPensionDetail()
        {
            // DO NOT REMOVE THIS METHOD.
        }

        /// <summary>
        /// Builds an entity tied to a company database context. The two flags choose defaults and a
        /// fresh id independently: for example, (ctx, true, false) stamps the defaults but leaves
        /// RecordId for the caller to fill, and (ctx, false, true) gives an id while every string
        /// stays null.
        /// </summary>
        public PayrollEmpPensionDetail(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first, so SetDefaultValues and SetNewRecordId run with it
            // already in place. AsPayrollEmpPensionDetail later reads ParentContext back to choose
            // how to create the target of a copy.
            ParentContext = parentContext;
            // With setDefaultValues false, none of the assignments in SetDefaultValues happen.
            // Strings stay null rather than empty, PwxUniqueId is not generated, and RecordStatus
            // stays 0, so RecordStatusType reports UnknownType rather than Active.
            if (setDefaultValues)
                SetDefaultValues();
            // RecordId is set only here or by the caller. Into never assigns it, so an id chosen
            // at construction survives any later copy into this entity.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets all default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column declared in this class except PwxUniqueId is set to an empty
            // string, not left null. Numeric, bool and nullable date columns are not touched and
            // keep their current values. Calling this on an entity that already holds data
            // therefore blanks its text and restamps its status and record dates, but leaves every
            // amount and flag as it was.
            EmployeeReference = "";
            PayrollGroupCode = "";
            PensionSchemeCode = "";
            Scon = "";
            EmployeeSchemeReference = "";
            Memo = "";
            // CreationTime and AmendmentTime are string columns and are blanked here. The matching
            // CreationDate and AmendmentDate are nullable DateTime and are left untouched, so a
            // defaulted new entity has empty times beside null dates.
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // The current, previous and old pension group and payment-source codes are all blanked
            // together. None of them is derived from another anywhere in this class, so moving a
            // value from current to previous is left to the caller.
            CurrentPensionGroupCode = "";
            CurrentPensionPaymentSourceCode = "";
            PreviousPensionGroupCode = "";
            PreviousPensionPaymentSourceCode = "";
            OldPensionGroupCode = "";
            OldPensionPaymentSourceCode = "";
            // PwxUniqueId is the one string not blanked; it gets its value from GetPwxGuid. Each
            // entity that receives defaults makes its own call, and a later copy overwrites that
            // value unless the copy excludes Fields.PwxUniqueId.
            PwxUniqueId = GetPwxGuid();
            // The two record dates come from separate calls to Now, so they match only if both
            // calls return the same value. Both are non-nullable and carry OperaRequired. Without
            // this step they would hold DateTime.MinValue.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads back as Active and the code its setter writes
            // for Active, so every entity given defaults starts active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new ID.
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing RecordId, so calling this on an entity that already has an id
            // gives it a different one. The three-argument constructor calls it only when
            // setRecordNewId is true.
            RecordId = NewId();
        }
        #endregion

        #region Copy Methods

        /// <summary>
        /// Copy this entity into another of the same type.
        /// </summary>
        /// <returns></returns>
        public PayrollEmpPensionDetailCopyRecordRequest CopyRecord()
        {
            // Returns a fresh request that treats this entity as the source. Nothing is copied
            // until Into or AsPayrollEmpPensionDetail runs, so field choices can be chained first,
            // as in CopyRecord().ExceptFields(Fields.PwxUniqueId).Into(other). Each call returns a
            // new request, so choices made on one request do not carry over to the next.
            return new PayrollEmpPensionDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Provides a object for copying into another of the same type.
        /// </summary>
        public class PayrollEmpPensionDetailCopyRecordRequest
        {
            /// <summary>
            /// The source that Into reads from. It is held by reference, so Into copies the values
            /// the source has when Into runs, not the values it had when the request was created.
            /// </summary>
            private PayrollEmpPensionDetail ParentEntity { get; set; }
            private PayrollEmpPensionDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means copy every field that is not excluded. A non-empty list
            /// limits copying to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions take priority over inclusions: a field named in both lists is skipped.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The entity is stored as given, without a null check. A null source would only show
            /// up when Into or AsPayrollEmpPensionDetail first reads from it.
            /// </summary>
            public PayrollEmpPensionDetailCopyRecordRequest(PayrollEmpPensionDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Setup list of fields to copy.
            /// </summary>
            public PayrollEmpPensionDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it.
                // WithFields(Fields.Memo).WithFields(Fields.Scon) therefore copies only Scon. The
                // required first argument means the list is never empty after this call, so
                // calling it always switches Into from copying everything to copying only the
                // listed fields.
                IncludedFields = fields.ToList();
                // The single field goes after the params ones. Order does not matter and
                // duplicates are harmless, because Into only tests whether a field is in the list.
                IncludedFields.Add(field);
                // Returning the same request allows chaining with ExceptFields and a final Into or
                // AsPayrollEmpPensionDetail.
                return this;
            }

            /// <summary>
            /// Setup list of fields to NOT copy.
            /// </summary>
            public PayrollEmpPensionDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier exclusion list, so two ExceptFields calls do not add
                // up. Pass every field to skip in a single call.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                // Returns the same request, so WithFields and ExceptFields can be called in either
                // order with the same result, as long as each is called once.
                return this;
            }

            /// <summary>
            /// Allocate all the relevent values to the target entity.
            /// </summary>
            /// <param name="template"></param>
            public void Into(PayrollEmpPensionDetail template)
            {
                // Every column uses the same test: skip it if excluded, otherwise copy it when the
                // include list is empty or names it. For example, WithFields(Fields.Memo,
                // Fields.Scon).ExceptFields(Fields.Scon) gives includes {Scon, Memo} and excludes
                // {Scon}, so only Memo is written. The target is changed in place, one property at
                // a time, in the order of the Fields enum.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.AvcNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvcNetTax)))
                    template.AvcNetTax = ParentEntity.AvcNetTax;
                if (!ExcludedFields.Contains(Fields.ContributionReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContributionReason)))
                    template.ContributionReason = ParentEntity.ContributionReason;
                // CreationDate, CreationTime and CreationUser are copied like any other column. An
                // unrestricted copy therefore carries the source's creation stamp; exclude these
                // three to keep the target's own.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;
                // Pension group and payment-source codes are copied as plain strings. Only the
                // code columns are written; the CurrentPensionGroup and
                // CurrentPensionPaymentSource navigation properties on the target are not assigned
                // here.
                if (!ExcludedFields.Contains(Fields.CurrentPensionGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentPensionGroupCode)))
                    template.CurrentPensionGroupCode = ParentEntity.CurrentPensionGroupCode;
                if (!ExcludedFields.Contains(Fields.CurrentPensionPaymentSourceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentPensionPaymentSourceCode)))
                    template.CurrentPensionPaymentSourceCode = ParentEntity.CurrentPensionPaymentSourceCode;
                if (!ExcludedFields.Contains(Fields.DateChanged) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateChanged)))
                    template.DateChanged = ParentEntity.DateChanged;
                if (!ExcludedFields.Contains(Fields.DateJoined) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateJoined)))
                    template.DateJoined = ParentEntity.DateJoined;
                if (!ExcludedFields.Contains(Fields.DateLeft) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLeft)))
                    template.DateLeft = ParentEntity.DateLeft;
                // To-date, this-period and last-to-date amounts are copied exactly as stored, with
                // no recalculation. A copy carries the source's running totals unchanged.
                if (!ExcludedFields.Contains(Fields.EarningsLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsLastToDate)))
                    template.EarningsLastToDate = ParentEntity.EarningsLastToDate;
                if (!ExcludedFields.Contains(Fields.EarningsLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsLastToDateThisPeriod)))
                    template.EarningsLastToDateThisPeriod = ParentEntity.EarningsLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EarningsToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsToDate)))
                    template.EarningsToDate = ParentEntity.EarningsToDate;
                if (!ExcludedFields.Contains(Fields.EarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsToDateThisPeriod)))
                    template.EarningsToDateThisPeriod = ParentEntity.EarningsToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployeeAvc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvc)))
                    template.EmployeeAvc = ParentEntity.EmployeeAvc;
                if (!ExcludedFields.Contains(Fields.EmployeeAvcLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvcLastToDate)))
                    template.EmployeeAvcLastToDate = ParentEntity.EmployeeAvcLastToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeAvcLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvcLastToDateThisPeriod)))
                    template.EmployeeAvcLastToDateThisPeriod = ParentEntity.EmployeeAvcLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployeeAvcToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvcToDate)))
                    template.EmployeeAvcToDate = ParentEntity.EmployeeAvcToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeAvcToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvcToDateThisPeriod)))
                    template.EmployeeAvcToDateThisPeriod = ParentEntity.EmployeeAvcToDateThisPeriod;
                // ValueOrPerc codes are copied as raw decimals, not through the enum properties. A
                // code outside 0, 1 and 2 is carried into the copy unchanged.
                if (!ExcludedFields.Contains(Fields.EmployeeAvcValueOrPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeAvcValueOrPerc)))
                    template.EmployeeAvcValueOrPerc = ParentEntity.EmployeeAvcValueOrPerc;
                if (!ExcludedFields.Contains(Fields.EmployeeCompLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCompLastToDate)))
                    template.EmployeeCompLastToDate = ParentEntity.EmployeeCompLastToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeCompLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCompLastToDateThisPeriod)))
                    template.EmployeeCompLastToDateThisPeriod = ParentEntity.EmployeeCompLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployeeCont) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCont)))
                    template.EmployeeCont = ParentEntity.EmployeeCont;
                if (!ExcludedFields.Contains(Fields.EmployeeContNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContNetTax)))
                    template.EmployeeContNetTax = ParentEntity.EmployeeContNetTax;
                if (!ExcludedFields.Contains(Fields.EmployeeContToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContToDate)))
                    template.EmployeeContToDate = ParentEntity.EmployeeContToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeContToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContToDateThisPeriod)))
                    template.EmployeeContToDateThisPeriod = ParentEntity.EmployeeContToDateThisPeriod;
                // EmployeeContValueOrPerc and EmployeeCont are separate fields. Copying one
                // without the other can pair an amount with a code from a different row.
                if (!ExcludedFields.Contains(Fields.EmployeeContValueOrPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeContValueOrPerc)))
                    template.EmployeeContValueOrPerc = ParentEntity.EmployeeContValueOrPerc;
                if (!ExcludedFields.Contains(Fields.EmployeeLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeLastToDate)))
                    template.EmployeeLastToDate = ParentEntity.EmployeeLastToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeLastToDateThisPeriod)))
                    template.EmployeeLastToDateThisPeriod = ParentEntity.EmployeeLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployeeMinCompToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeMinCompToDate)))
                    template.EmployeeMinCompToDate = ParentEntity.EmployeeMinCompToDate;
                if (!ExcludedFields.Contains(Fields.EmployeeMinCompToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeMinCompToDateThisPeriod)))
                    template.EmployeeMinCompToDateThisPeriod = ParentEntity.EmployeeMinCompToDateThisPeriod;
                // EmployeeReference is copied by default, as are PensionSchemeCode and
                // PayrollGroupCode further down. A full copy into another entity gives it the same
                // employee reference and scheme code as the source unless these are excluded or
                // overwritten afterwards.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.EmployeeSchemeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeSchemeReference)))
                    template.EmployeeSchemeReference = ParentEntity.EmployeeSchemeReference;
                if (!ExcludedFields.Contains(Fields.EmployerCompLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerCompLastToDate)))
                    template.EmployerCompLastToDate = ParentEntity.EmployerCompLastToDate;
                if (!ExcludedFields.Contains(Fields.EmployerCompLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerCompLastToDateThisPeriod)))
                    template.EmployerCompLastToDateThisPeriod = ParentEntity.EmployerCompLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerCont) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerCont)))
                    template.EmployerCont = ParentEntity.EmployerCont;
                if (!ExcludedFields.Contains(Fields.EmployerContNetTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContNetTax)))
                    template.EmployerContNetTax = ParentEntity.EmployerContNetTax;
                if (!ExcludedFields.Contains(Fields.EmployerContToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContToDate)))
                    template.EmployerContToDate = ParentEntity.EmployerContToDate;
                if (!ExcludedFields.Contains(Fields.EmployerContToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContToDateThisPeriod)))
                    template.EmployerContToDateThisPeriod = ParentEntity.EmployerContToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerContValueOrPerc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerContValueOrPerc)))
                    template.EmployerContValueOrPerc = ParentEntity.EmployerContValueOrPerc;
                if (!ExcludedFields.Contains(Fields.EmployerLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerLastToDate)))
                    template.EmployerLastToDate = ParentEntity.EmployerLastToDate;
                if (!ExcludedFields.Contains(Fields.EmployerLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerLastToDateThisPeriod)))
                    template.EmployerLastToDateThisPeriod = ParentEntity.EmployerLastToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerMinCompToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerMinCompToDate)))
                    template.EmployerMinCompToDate = ParentEntity.EmployerMinCompToDate;
                if (!ExcludedFields.Contains(Fields.EmployerMinCompToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerMinCompToDateThisPeriod)))
                    template.EmployerMinCompToDateThisPeriod = ParentEntity.EmployerMinCompToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerPensionPayThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerPensionPayThisPeriod)))
                    template.EmployerPensionPayThisPeriod = ParentEntity.EmployerPensionPayThisPeriod;
                if (!ExcludedFields.Contains(Fields.EmployerPensionPayToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerPensionPayToDate)))
                    template.EmployerPensionPayToDate = ParentEntity.EmployerPensionPayToDate;
                if (!ExcludedFields.Contains(Fields.EmployerPensionPayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerPensionPayToDateThisPeriod)))
                    template.EmployerPensionPayToDateThisPeriod = ParentEntity.EmployerPensionPayToDateThisPeriod;
                // HoldOnto codes are copied as raw decimals. Even values their enum properties
                // report as Unknown are carried over.
                if (!ExcludedFields.Contains(Fields.HoldOntoContLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldOntoContLastperiod)))
                    template.HoldOntoContLastperiod = ParentEntity.HoldOntoContLastperiod;
                if (!ExcludedFields.Contains(Fields.HoldOntoContThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldOntoContThisPeriod)))
                    template.HoldOntoContThisPeriod = ParentEntity.HoldOntoContThisPeriod;
                // Memo is copied as the same string reference. Strings are immutable in C#, so
                // later changes to either entity's Memo do not affect the other.
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.OldPensionGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldPensionGroupCode)))
                    template.OldPensionGroupCode = ParentEntity.OldPensionGroupCode;
                if (!ExcludedFields.Contains(Fields.OldPensionPaymentSourceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldPensionPaymentSourceCode)))
                    template.OldPensionPaymentSourceCode = ParentEntity.OldPensionPaymentSourceCode;
                if (!ExcludedFields.Contains(Fields.OverrideReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverrideReason)))
                    template.OverrideReason = ParentEntity.OverrideReason;
                if (!ExcludedFields.Contains(Fields.OverseasNino) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverseasNino)))
                    template.OverseasNino = ParentEntity.OverseasNino;
                if (!ExcludedFields.Contains(Fields.OvrEmployerPensionPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OvrEmployerPensionPay)))
                    template.OvrEmployerPensionPay = ParentEntity.OvrEmployerPensionPay;
                // PayrollGroupCode is copied by default. Exclude it when copying into an entity
                // that already belongs to another group.
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.PensionablePayToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionablePayToDate)))
                    template.PensionablePayToDate = ParentEntity.PensionablePayToDate;
                if (!ExcludedFields.Contains(Fields.PensionablePayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionablePayToDateThisPeriod)))
                    template.PensionablePayToDateThisPeriod = ParentEntity.PensionablePayToDateThisPeriod;
                if (!ExcludedFields.Contains(Fields.PensionPayLastToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPayLastToDate)))
                    template.PensionPayLastToDate = ParentEntity.PensionPayLastToDate;
                if (!ExcludedFields.Contains(Fields.PensionPayLastToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPayLastToDateThisPeriod)))
                    template.PensionPayLastToDateThisPeriod = ParentEntity.PensionPayLastToDateThisPeriod;
                // PensionSchemeCode is copied by default, while the PensionScheme navigation
                // property on the target is not assigned here.
                if (!ExcludedFields.Contains(Fields.PensionSchemeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionSchemeCode)))
                    template.PensionSchemeCode = ParentEntity.PensionSchemeCode;
                if (!ExcludedFields.Contains(Fields.PreviousEmployeeContrib) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmployeeContrib)))
                    template.PreviousEmployeeContrib = ParentEntity.PreviousEmployeeContrib;
                if (!ExcludedFields.Contains(Fields.PreviousEmployerContrib) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEmployerContrib)))
                    template.PreviousEmployerContrib = ParentEntity.PreviousEmployerContrib;
                if (!ExcludedFields.Contains(Fields.PreviousPenablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPenablePay)))
                    template.PreviousPenablePay = ParentEntity.PreviousPenablePay;
                if (!ExcludedFields.Contains(Fields.PreviousPensionGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPensionGroupCode)))
                    template.PreviousPensionGroupCode = ParentEntity.PreviousPensionGroupCode;
                if (!ExcludedFields.Contains(Fields.PreviousPensionPaymentSourceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPensionPaymentSourceCode)))
                    template.PreviousPensionPaymentSourceCode = ParentEntity.PreviousPensionPaymentSourceCode;
                // PwxUniqueId is copied by default. Without ExceptFields(Fields.PwxUniqueId), the
                // target ends up with the same value as the source, replacing any value it got
                // from SetDefaultValues.
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(Fields.ReasonDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonDate)))
                    template.ReasonDate = ParentEntity.ReasonDate;
                // RecordStatus is copied too. Copying from a row with status 2 makes the target
                // read as Deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SalarySacrifice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalarySacrifice)))
                    template.SalarySacrifice = ParentEntity.SalarySacrifice;
                if (!ExcludedFields.Contains(Fields.SchemeInactive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchemeInactive)))
                    template.SchemeInactive = ParentEntity.SchemeInactive;
                if (!ExcludedFields.Contains(Fields.Scon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Scon)))
                    template.Scon = ParentEntity.Scon;
                // TakenOffHoldThisPeriod is the last field tested. Into never writes RecordId,
                // RecordCreationDate, RecordLastModifiedDate, ParentContext or the navigation
                // properties, because none of them has a Fields member.
                if (!ExcludedFields.Contains(Fields.TakenOffHoldThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TakenOffHoldThisPeriod)))
                    template.TakenOffHoldThisPeriod = ParentEntity.TakenOffHoldThisPeriod;
            
    }

            /// <summary>
            /// Creates a new entity with the requested values.
            /// </summary>
            public PayrollEmpPensionDetail AsPayrollEmpPensionDetail()
            {
                PayrollEmpPensionDetail entity;
                // When the source has a context, the context's GetNewPayrollEmpPensionDetail
                // builds the target. When it has none, the parameterless constructor gives a bare
                // entity whose uncopied properties keep C# defaults, such as RecordStatus 0 and no
                // ParentContext.
                if (ParentEntity.ParentContext != null)
                    entity = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmpPensionDetail(false, true);
                else
                    entity = new PayrollEmpPensionDetail();

                // Into applies the same include and exclude lists as a direct call would. It
                // overwrites whatever the factory or constructor put in the copied columns and
                // leaves the rest as created.
                Into(entity);
                return entity;
            }

        }

        /// <summary>
        /// Available table fields.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members are listed in the same order Into tests them, and each is named after the
            /// property it selects. A new column needs both a member here and a matching test in
            /// Into, or copying will never include it.
            /// </summary>
            AmendmentDate,
            /// <summary>
            /// Members take implicit values by position, so inserting one in the middle shifts the
            /// values of all later members. Into compares members, not their numbers, so it is
            /// unaffected.
            /// </summary>
            AmendmentTime,
            AmendmentUser,
            AvcNetTax,
            ContributionReason,
            CreationDate,
            CreationTime,
            CreationUser,
            CurrentPensionGroupCode,
            CurrentPensionPaymentSourceCode,
            DateChanged,
            DateJoined,
            DateLeft,
            EarningsLastToDate,
            EarningsLastToDateThisPeriod,
            EarningsToDate,
            EarningsToDateThisPeriod,
            EmployeeAvc,
            EmployeeAvcLastToDate,
            EmployeeAvcLastToDateThisPeriod,
            EmployeeAvcToDate,
            EmployeeAvcToDateThisPeriod,
            EmployeeAvcValueOrPerc,
            EmployeeCompLastToDate,
            EmployeeCompLastToDateThisPeriod,
            EmployeeCont,
            EmployeeContNetTax,
            EmployeeContToDate,
            EmployeeContToDateThisPeriod,
            EmployeeContValueOrPerc,
            EmployeeLastToDate,
            EmployeeLastToDateThisPeriod,
            EmployeeMinCompToDate,
            EmployeeMinCompToDateThisPeriod,
            /// <summary>
            /// EmployeeReference is a member like any other, so it can be excluded to keep a
            /// target's own employee while copying the rest.
            /// </summary>
            EmployeeReference,
            EmployeeSchemeReference,
            EmployerCompLastToDate,
            EmployerCompLastToDateThisPeriod,
            EmployerCont,
            EmployerContNetTax,
            EmployerContToDate,
            EmployerContToDateThisPeriod,
            EmployerContValueOrPerc,
            EmployerLastToDate,
            EmployerLastToDateThisPeriod,
            EmployerMinCompToDate,
            EmployerMinCompToDateThisPeriod,
            EmployerPensionPayThisPeriod,
            EmployerPensionPayToDate,
            EmployerPensionPayToDateThisPeriod,
            HoldOntoContLastperiod,
            HoldOntoContThisPeriod,
            Memo,
            OldPensionGroupCode,
            OldPensionPaymentSourceCode,
            OverrideReason,
            OverseasNino,
            OvrEmployerPensionPay,
            PayrollGroupCode,
            PensionablePayToDate,
            PensionablePayToDateThisPeriod,
            PensionPayLastToDate,
            PensionPayLastToDateThisPeriod,
            PensionSchemeCode,
            PreviousEmployeeContrib,
            PreviousEmployerContrib,
            PreviousPenablePay,
            PreviousPensionGroupCode,
            PreviousPensionPaymentSourceCode,
            /// <summary>
            /// PwxUniqueId can be excluded through this member. RecordId and the two record dates
            /// have no member, so they can be neither included nor excluded.
            /// </summary>
            PwxUniqueId,
            ReasonDate,
            /// <summary>
            /// RecordStatus is selectable. This is the raw short column; RecordStatusType is a
            /// computed view of it.
            /// </summary>
            RecordStatus,
            SalarySacrifice,
            SchemeInactive,
            Scon,
            TakenOffHoldThisPeriod,
        }
        #endregion


        /// <summary>
        /// Database column name associated with the EmployeeReferece field.
        /// </summary>
        [Display(Name = "Employee Ref")]
        [Column("wep_ref")]
        [OperaRequired(ErrorMessage = "Employee Ref must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// The true flag on Obsolete makes any use of this name a compile error, and NotMapped
        /// keeps it out of the column mapping. The shadow exists only so code written against the
        /// raw column name is sent to EmployeeReference. EmployeeReference, just above, is the only
        /// wep_ column here that carries OperaRequired.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeReference' instead.", true)]
        [NotMapped]
        public virtual string _wep_ref { get; set; }

        /// <summary>
        /// Database column name associated with the PayrollGroupCode field.
        /// </summary>
        [Display(Name = "Group Code")]
        [Column("wep_group")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// Every column below follows the same pattern: a readable virtual property carries the
        /// Column attribute, and a shadow named after the raw column is blocked at compile time.
        /// The compiler does not check the message text, so renaming a readable property means
        /// editing the message in its shadow by hand.
        /// </summary>
        [System.Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_group { get; set; }

        /// <summary>
        /// Database column name associated with the PensionSchemeCode field.
        /// </summary>
        [Display(Name = "Pension Scheme Code")]
        [Column("wep_code")]
        public virtual string PensionSchemeCode { get; set; }

        /// <summary>
        /// PensionSchemeCode, just above, is the code column for the PensionScheme navigation
        /// property further down. Into copies the code but not the navigation object.
        /// </summary>
        [System.Obsolete("Use property 'PensionSchemeCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_code { get; set; }

        /// <summary>
        /// Database column name associated with the Scon field.
        /// </summary>
        [Display(Name = "SCON")]
        [Column("wep_scon")]
        public virtual string Scon { get; set; }

        /// <summary>
        /// Scon, just above, is a plain string with no length or required check in this class, and
        /// SetDefaultValues blanks it to an empty string.
        /// </summary>
        [System.Obsolete("Use property 'Scon' instead.", true)]
        [NotMapped]
        public virtual string _wep_scon { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerCont field.
        /// </summary>
        [Display(Name = "ER Cont")]
        [Column("wep_erct")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerCont { get; set; }

        /// <summary>
        /// EmployerCont, just above, is validated between -999999999 and 9999999999. The negative
        /// bound has nine digits and the positive bound ten, so -1000000000 fails while 1000000000
        /// passes. The same bounds recur on the other amount and running-total columns in this
        /// class.
        /// </summary>
        [System.Obsolete("Use property 'EmployerCont' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_erct { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerContValueOrPerc field.
        /// </summary>
        [Display(Name = "ER Cont Val or Perc")]
        [Column("wep_erper")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerContValueOrPerc { get; set; }

        /// <summary>
        /// EmployerContValueOrPerc, just above, accepts any decimal from 0 to 9, including
        /// fractions such as 0.5. EmployerContValueOrPercEnum maps only 0, 1 and 2, so a value such
        /// as 3 passes validation but reads back as Unknown with an empty display text.
        /// </summary>
        [System.Obsolete("Use property 'EmployerContValueOrPerc' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_erper { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeCont field.
        /// </summary>
        [Display(Name = "EE Cont")]
        [Column("wep_eect")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeCont { get; set; }

        /// <summary>
        /// EmployeeCont, just above, has the same type and range as EmployerCont. Its companion
        /// code column, EmployeeContValueOrPerc, is shown as Value or Per by
        /// EmployeeContValueOrPercDisplayText.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeCont' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_eect { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeContValueOrPerc field.
        /// </summary>
        [Display(Name = "EE Cont Val or Perc")]
        [Column("wep_eeper")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeContValueOrPerc { get; set; }

        /// <summary>
        /// EmployeeContValueOrPerc, just above, has the same 0 to 9 range as the employer code and
        /// the same mapping of only 0, 1 and 2.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeContValueOrPerc' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_eeper { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvc field.
        /// </summary>
        [Display(Name = "EE AVC")]
        [Column("wep_eeavc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvc { get; set; }

        /// <summary>
        /// EmployeeAvc, just above, has its own code column, EmployeeAvcValueOrPerc, separate from
        /// the contribution codes.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeAvc' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_eeavc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvcValueOrPerc field.
        /// </summary>
        [Display(Name = "EE AVC Val or Perc")]
        [Column("wep_avcper")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvcValueOrPerc { get; set; }

        /// <summary>
        /// EmployeeAvcValueOrPerc, just above, shares the 0 to 9 range and the three-code mapping
        /// of the other ValueOrPerc columns.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeAvcValueOrPerc' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_avcper { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeSchemeReference field.
        /// </summary>
        [Display(Name = "EE Scheme Ref")]
        [Column("wep_pnref")]
        public virtual string EmployeeSchemeReference { get; set; }

        [System.Obsolete("Use property 'EmployeeSchemeReference' instead.", true)]
        [NotMapped]
        public virtual string _wep_pnref { get; set; }

        /// <summary>
        /// Database column name associated with the DateJoined field.
        /// </summary>
        [Display(Name = "Date Joined")]
        [Column("wep_jndt")]
        public virtual DateTime? DateJoined { get; set; }

        /// <summary>
        /// DateJoined and DateLeft are nullable, so a row without a date stores null rather than a
        /// placeholder date. SetDefaultValues sets neither one.
        /// </summary>
        [System.Obsolete("Use property 'DateJoined' instead.", true)]
        [NotMapped]
        public virtual DateTime? _wep_jndt { get; set; }

        /// <summary>
        /// Database column name associated with the DateLeft field.
        /// </summary>
        [Display(Name = "Date Left")]
        [Column("wep_lfdt")]
        public virtual DateTime? DateLeft { get; set; }

        [System.Obsolete("Use property 'DateLeft' instead.", true)]
        [NotMapped]
        public virtual DateTime? _wep_lfdt { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeContNetTax field.
        /// </summary>
        [Display(Name = "EE Cont Net Tax")]
        [Column("wep_eebtax")]
        public virtual bool EmployeeContNetTax { get; set; }

        /// <summary>
        /// EmployeeContNetTax, just above, is a plain bool, as are EmployerContNetTax, AvcNetTax,
        /// SchemeInactive, OverrideReason, OverseasNino, SalarySacrifice, OvrEmployerPensionPay and
        /// TakenOffHoldThisPeriod. A new entity holds false for each until it is set, since
        /// SetDefaultValues leaves bools alone.
        /// </summary>
        [System.Obsolete("Use property 'EmployeeContNetTax' instead.", true)]
        [NotMapped]
        public virtual bool _wep_eebtax { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerContToDate field.
        /// </summary>
        [Display(Name = "ER Cont TD")]
        [Column("wep_ter")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerContToDate { get; set; }

        /// <summary>
        /// The to-date, this-period and last-to-date amounts from here down are each a separate
        /// stored column. Nothing in this class keeps them consistent with one another, so an
        /// update must set every one it affects.
        /// </summary>
        [System.Obsolete("Use property 'EmployerContToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_ter { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeContToDate field.
        /// </summary>
        [Display(Name = "EE Cont TD")]
        [Column("wep_tee")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeContToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeContToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tee { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeMinCompToDate field.
        /// </summary>
        [Display(Name = "EE Min COMP TD")]
        [Column("wep_teemc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeMinCompToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeMinCompToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_teemc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerMinCompToDate field.
        /// </summary>
        [Display(Name = "ER Min COMP TD")]
        [Column("wep_termc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerMinCompToDate { get; set; }

        [System.Obsolete("Use property 'EmployerMinCompToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_termc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvcToDate field.
        /// </summary>
        [Display(Name = "EE AVC TD")]
        [Column("wep_tavc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvcToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeAvcToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tavc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerContToDateThisPeriod field.
        /// </summary>
        [Display(Name = "ER Cont TDTP")]
        [Column("wep_ler")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerContToDateThisPeriod { get; set; }

        /// <summary>
        /// EmployerContToDateThisPeriod, just above, is a column of its own next to
        /// EmployerContToDate. Writing one does not change the other.
        /// </summary>
        [System.Obsolete("Use property 'EmployerContToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_ler { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeContToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE Cont TDTP")]
        [Column("wep_lee")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeContToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeContToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lee { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeMinCompToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE Min COMP TDTP")]
        [Column("wep_leemc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeMinCompToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeMinCompToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_leemc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerMinCompToDateThisPeriod field.
        /// </summary>
        [Display(Name = "ER Min COMP TDTP")]
        [Column("wep_lermc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerMinCompToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployerMinCompToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lermc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvcToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE AVC TDTP")]
        [Column("wep_lavc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvcToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeAvcToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lavc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerLastToDate field.
        /// </summary>
        [Display(Name = "ER Last TD")]
        [Column("wep_tser")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerLastToDate { get; set; }

        /// <summary>
        /// The last-to-date columns from here down use the wep_ts and wep_ls column prefixes. Like
        /// the other totals, they are plain stored decimals with the wide amount range.
        /// </summary>
        [System.Obsolete("Use property 'EmployerLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tser { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeLastToDate field.
        /// </summary>
        [Display(Name = "EE Last TD")]
        [Column("wep_tsee")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeLastToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tsee { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeCompLastToDate field.
        /// </summary>
        [Display(Name = "EE COMP Last TD")]
        [Column("wep_tseemc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeCompLastToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeCompLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tseemc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerCompLastToDate field.
        /// </summary>
        [Display(Name = "ER COMP Last TD")]
        [Column("wep_tsermc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerCompLastToDate { get; set; }

        [System.Obsolete("Use property 'EmployerCompLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tsermc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvcLastToDate field.
        /// </summary>
        [Display(Name = "EE AVC Last TD")]
        [Column("wep_tsavc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvcLastToDate { get; set; }

        [System.Obsolete("Use property 'EmployeeAvcLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tsavc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "ER Last TDTP")]
        [Column("wep_lser")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployerLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lser { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE Last TDTP")]
        [Column("wep_lsee")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lsee { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeCompLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE COMP Last TDTP")]
        [Column("wep_lseemc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeCompLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeCompLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lseemc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerCompLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "ER COMP Last TDTP")]
        [Column("wep_lsermc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerCompLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployerCompLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lsermc { get; set; }

        /// <summary>
        /// Database column name associated with the EmployeeAvcLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "EE AVC Last TDTP")]
        [Column("wep_lsavc")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployeeAvcLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployeeAvcLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lsavc { get; set; }

        /// <summary>
        /// Database column name associated with the SchemeInactive field.
        /// </summary>
        [Display(Name = "Scheme Inactive")]
        [Column("wep_inactv")]
        public virtual bool SchemeInactive { get; set; }

        /// <summary>
        /// SchemeInactive, just above, is a bool column that no computed property in this class
        /// reads; it is copied and stored as given.
        /// </summary>
        [System.Obsolete("Use property 'SchemeInactive' instead.", true)]
        [NotMapped]
        public virtual bool _wep_inactv { get; set; }

        /// <summary>
        /// Database column name associated with the Memo field.
        /// </summary>
        [Display(Name = "Memo")]
        [Column("wep_memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Memo, just above, is a plain string with no length check in this class. SetDefaultValues
        /// blanks it to an empty string.
        /// </summary>
        [System.Obsolete("Use property 'Memo' instead.", true)]
        [NotMapped]
        public virtual string _wep_memo { get; set; }

        /// <summary>
        /// Database column name associated with the CreationDate field.
        /// </summary>
        [Display(Name = "Creation Date")]
        [Column("sq_crdate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// CreationDate and AmendmentDate use the sq_ column prefix rather than wep_, and both are
        /// nullable. They are separate from the non-nullable RecordCreationDate and
        /// RecordLastModifiedDate that SetDefaultValues stamps.
        /// </summary>
        [System.Obsolete("Use property 'CreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Database column name associated with the CreationTime field.
        /// </summary>
        [Display(Name = "Creation Time")]
        [Column("sq_crtime")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// Creation and amendment times are stored as text, so no time parsing happens in this
        /// class. SetDefaultValues leaves them as empty strings, not null.
        /// </summary>
        [System.Obsolete("Use property 'CreationTime' instead.", true)]
        [NotMapped]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Database column name associated with the CreationUser field.
        /// </summary>
        [Display(Name = "Creation User")]
        [Column("sq_cruser")]
        public virtual string CreationUser { get; set; }

        /// <summary>
        /// CreationUser and AmendmentUser are plain strings, blanked by SetDefaultValues and copied
        /// by Into like any other column.
        /// </summary>
        [System.Obsolete("Use property 'CreationUser' instead.", true)]
        [NotMapped]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Database column name associated with the AmendmentDate field.
        /// </summary>
        [Display(Name = "Amendment Date")]
        [Column("sq_amdate")]
        public virtual DateTime? AmendmentDate { get; set; }

        [System.Obsolete("Use property 'AmendmentDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Database column name associated with the AmendmentTime field.
        /// </summary>
        [Display(Name = "Amendment Time")]
        [Column("sq_amtime")]
        public virtual string AmendmentTime { get; set; }

        [System.Obsolete("Use property 'AmendmentTime' instead.", true)]
        [NotMapped]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// Database column name associated with the AmendmentUser field.
        /// </summary>
        [Display(Name = "Amendment User")]
        [Column("sq_amuser")]
        public virtual string AmendmentUser { get; set; }

        [System.Obsolete("Use property 'AmendmentUser' instead.", true)]
        [NotMapped]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerContNetTax field.
        /// </summary>
        [Display(Name = "ER Cont Net Tax")]
        [Column("wep_erbtax")]
        public virtual bool EmployerContNetTax { get; set; }

        [System.Obsolete("Use property 'EmployerContNetTax' instead.", true)]
        [NotMapped]
        public virtual bool _wep_erbtax { get; set; }

        /// <summary>
        /// Database column name associated with the PensionablePayToDate field.
        /// </summary>
        [Display(Name = "Pensionable Pay TD")]
        [Column("wep_tpenb")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PensionablePayToDate { get; set; }

        /// <summary>
        /// PensionablePayToDate and PensionablePayToDateThisPeriod, just above, use the wide amount
        /// range and are stored independently of the contribution totals.
        /// </summary>
        [System.Obsolete("Use property 'PensionablePayToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tpenb { get; set; }

        /// <summary>
        /// Database column name associated with the PensionablePayToDateThisPeriod field.
        /// </summary>
        [Display(Name = "Pensionable Pay TDTP")]
        [Column("wep_lpenb")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PensionablePayToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'PensionablePayToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lpenb { get; set; }

        /// <summary>
        /// Database column name associated with the PensionPayLastToDate field.
        /// </summary>
        [Display(Name = "Pen. Pay Last TD")]
        [Column("wep_tspenb")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PensionPayLastToDate { get; set; }

        [System.Obsolete("Use property 'PensionPayLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tspenb { get; set; }

        /// <summary>
        /// Database column name associated with the PensionPayLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "Pen. Pay Last TDTP")]
        [Column("wep_lspenb")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PensionPayLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'PensionPayLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lspenb { get; set; }

        /// <summary>
        /// Database column name associated with the ContributionReason field.
        /// </summary>
        [Display(Name = "Contribution Reason")]
        [Column("wep_rsn")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal ContributionReason { get; set; }

        /// <summary>
        /// ContributionReason, just above, allows -9 to 99. That is wider than the twelve codes 0
        /// to 11 that ContributionReasonEnum maps, so a stored -1 or 12 passes validation but reads
        /// back as Unknown and displays as an empty string.
        /// </summary>
        [System.Obsolete("Use property 'ContributionReason' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_rsn { get; set; }

        /// <summary>
        /// Database column name associated with the ReasonDate field.
        /// </summary>
        [Display(Name = "Reason Date")]
        [Column("wep_rsndt")]
        public virtual DateTime? ReasonDate { get; set; }

        /// <summary>
        /// ReasonDate, just above, is nullable and is set by no code in this class. It changes only
        /// when a caller or Into writes it.
        /// </summary>
        [System.Obsolete("Use property 'ReasonDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _wep_rsndt { get; set; }

        /// <summary>
        /// Database column name associated with the OverrideReason field.
        /// </summary>
        [Display(Name = "Override Reason")]
        [Column("wep_ovrsn")]
        public virtual bool OverrideReason { get; set; }

        [System.Obsolete("Use property 'OverrideReason' instead.", true)]
        [NotMapped]
        public virtual bool _wep_ovrsn { get; set; }

        /// <summary>
        /// Database column name associated with the CurrentPensionGroupCode field.
        /// </summary>
        [Display(Name = "Current Pen. Group")]
        [Column("wep_cpgp")]
        public virtual string CurrentPensionGroupCode { get; set; }

        /// <summary>
        /// The current, previous and old group and payment-source codes are six separate string
        /// columns. Only the two current codes have matching navigation properties further down.
        /// </summary>
        [System.Obsolete("Use property 'CurrentPensionGroupCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_cpgp { get; set; }

        /// <summary>
        /// Database column name associated with the CurrentPensionPaymentSourceCode field.
        /// </summary>
        [Display(Name = "Current Pen. Pay. Src.")]
        [Column("wep_cpps")]
        public virtual string CurrentPensionPaymentSourceCode { get; set; }

        [System.Obsolete("Use property 'CurrentPensionPaymentSourceCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_cpps { get; set; }

        /// <summary>
        /// Database column name associated with the PreviousPensionGroupCode field.
        /// </summary>
        [Display(Name = "Prev. Pen. Group")]
        [Column("wep_prpgp")]
        public virtual string PreviousPensionGroupCode { get; set; }

        [System.Obsolete("Use property 'PreviousPensionGroupCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_prpgp { get; set; }

        /// <summary>
        /// Database column name associated with the PreviousPensionPaymentSourceCode field.
        /// </summary>
        [Display(Name = "Prev. Pen. Pay Src.")]
        [Column("wep_prpps")]
        public virtual string PreviousPensionPaymentSourceCode { get; set; }

        [System.Obsolete("Use property 'PreviousPensionPaymentSourceCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_prpps { get; set; }

        /// <summary>
        /// Database column name associated with the OldPensionGroupCode field.
        /// </summary>
        [Display(Name = "Old Pen. Group")]
        [Column("wep_opgp")]
        public virtual string OldPensionGroupCode { get; set; }

        [System.Obsolete("Use property 'OldPensionGroupCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_opgp { get; set; }

        /// <summary>
        /// Database column name associated with the OldPensionPaymentSourceCode field.
        /// </summary>
        [Display(Name = "Old Pen. Pay. Src.")]
        [Column("wep_opps")]
        public virtual string OldPensionPaymentSourceCode { get; set; }

        [System.Obsolete("Use property 'OldPensionPaymentSourceCode' instead.", true)]
        [NotMapped]
        public virtual string _wep_opps { get; set; }

        /// <summary>
        /// Database column name associated with the PreviousEmployerContrib field.
        /// </summary>
        [Display(Name = "Prev. ER Contrib.")]
        [Column("wep_prer")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PreviousEmployerContrib { get; set; }

        /// <summary>
        /// PreviousEmployerContrib, PreviousEmployeeContrib and PreviousPenablePay use the wide
        /// amount range and are stored independently of the current totals.
        /// </summary>
        [System.Obsolete("Use property 'PreviousEmployerContrib' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_prer { get; set; }

        /// <summary>
        /// Database column name associated with the PreviousEmployeeContrib field.
        /// </summary>
        [Display(Name = "Prev. EE Contrib.")]
        [Column("wep_pree")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PreviousEmployeeContrib { get; set; }

        [System.Obsolete("Use property 'PreviousEmployeeContrib' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_pree { get; set; }

        /// <summary>
        /// Database column name associated with the PreviousPenablePay field.
        /// </summary>
        [Display(Name = "Prev. Pen'able Pay")]
        [Column("wep_prpenb")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal PreviousPenablePay { get; set; }

        [System.Obsolete("Use property 'PreviousPenablePay' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_prpenb { get; set; }

        /// <summary>
        /// Database column name associated with the HoldOntoContLastperiod field.
        /// </summary>
        [Display(Name = "Hold onto Cont. LP")]
        [Column("wep_lphold")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal HoldOntoContLastperiod { get; set; }

        /// <summary>
        /// HoldOntoContLastperiod, just above, allows 0 to 9, but HoldOntoContLastperiodEnum names
        /// only 0 and 1. Values 2 to 9 pass validation and read back as Unknown.
        /// </summary>
        [System.Obsolete("Use property 'HoldOntoContLastperiod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lphold { get; set; }

        /// <summary>
        /// Database column name associated with the HoldOntoContThisPeriod field.
        /// </summary>
        [Display(Name = "Hold onto Cont. TP")]
        [Column("wep_tphold")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal HoldOntoContThisPeriod { get; set; }

        /// <summary>
        /// HoldOntoContThisPeriod, just above, has the same 0 to 9 range and the same two named
        /// codes as the last-period column.
        /// </summary>
        [System.Obsolete("Use property 'HoldOntoContThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tphold { get; set; }

        /// <summary>
        /// Database column name associated with the OverseasNino field.
        /// </summary>
        [Display(Name = "Overseas NINO")]
        [Column("wep_ovsni")]
        public virtual bool OverseasNino { get; set; }

        [System.Obsolete("Use property 'OverseasNino' instead.", true)]
        [NotMapped]
        public virtual bool _wep_ovsni { get; set; }

        /// <summary>
        /// Database column name associated with the DateChanged field.
        /// </summary>
        [Display(Name = "Date Changed")]
        [Column("wep_nchgdt")]
        public virtual DateTime? DateChanged { get; set; }

        /// <summary>
        /// DateChanged, just above, is nullable and is not set by SetDefaultValues.
        /// </summary>
        [System.Obsolete("Use property 'DateChanged' instead.", true)]
        [NotMapped]
        public virtual DateTime? _wep_nchgdt { get; set; }

        /// <summary>
        /// Database column name associated with the SalarySacrifice field.
        /// </summary>
        [Display(Name = "Salary Sacrifice")]
        [Column("wep_salsac")]
        public virtual bool SalarySacrifice { get; set; }

        [System.Obsolete("Use property 'SalarySacrifice' instead.", true)]
        [NotMapped]
        public virtual bool _wep_salsac { get; set; }

        /// <summary>
        /// Database column name associated with the EarningsToDate field.
        /// </summary>
        [Display(Name = "Earnings TD")]
        [Column("wep_tearn")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EarningsToDate { get; set; }

        /// <summary>
        /// The earnings columns from here down are plain decimals with the wide amount range; this
        /// class derives none of them from another.
        /// </summary>
        [System.Obsolete("Use property 'EarningsToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tearn { get; set; }

        /// <summary>
        /// Database column name associated with the EarningsToDateThisPeriod field.
        /// </summary>
        [Display(Name = "Earnings TDTP")]
        [Column("wep_learn")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EarningsToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EarningsToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_learn { get; set; }

        /// <summary>
        /// Database column name associated with the EarningsLastToDate field.
        /// </summary>
        [Display(Name = "Earnings Last TD")]
        [Column("wep_tsearn")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EarningsLastToDate { get; set; }

        [System.Obsolete("Use property 'EarningsLastToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tsearn { get; set; }

        /// <summary>
        /// Database column name associated with the EarningsLastToDateThisPeriod field.
        /// </summary>
        [Display(Name = "Earnings Last TDTP")]
        [Column("wep_lsearn")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EarningsLastToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EarningsLastToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lsearn { get; set; }

        /// <summary>
        /// Database column name associated with the PwxUniqueId field.
        /// </summary>
        [Display(Name = "PWX Unique ID")]
        [Column("pwxid")]
        public virtual string PwxUniqueId { get; set; }

        /// <summary>
        /// pwxid has no wep_ prefix, and neither do the record columns datecreated, datemodified
        /// and state. Each shadow name follows its raw column exactly, prefix or not.
        /// </summary>
        [System.Obsolete("Use property 'PwxUniqueId' instead.", true)]
        [NotMapped]
        public virtual string _pwxid { get; set; }

        /// <summary>
        /// Database column name associated with the OvrEmployerPensionPay field.
        /// </summary>
        [Display(Name = "Ovr. ER Pen. Pay")]
        [Column("wep_overpp")]
        public virtual bool OvrEmployerPensionPay { get; set; }

        [System.Obsolete("Use property 'OvrEmployerPensionPay' instead.", true)]
        [NotMapped]
        public virtual bool _wep_overpp { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerPensionPayThisPeriod field.
        /// </summary>
        [Display(Name = "ER Pen. Pay TP")]
        [Column("wep_erpp")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerPensionPayThisPeriod { get; set; }

        /// <summary>
        /// EmployerPensionPayThisPeriod and the two to-date columns that follow are stored values.
        /// OvrEmployerPensionPay, just above, is a separate bool that no code here reads.
        /// </summary>
        [System.Obsolete("Use property 'EmployerPensionPayThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_erpp { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerPensionPayToDate field.
        /// </summary>
        [Display(Name = "ER Pen. Pay TD")]
        [Column("wep_tserpp")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerPensionPayToDate { get; set; }

        [System.Obsolete("Use property 'EmployerPensionPayToDate' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_tserpp { get; set; }

        /// <summary>
        /// Database column name associated with the EmployerPensionPayToDateThisPeriod field.
        /// </summary>
        [Display(Name = "ER Pen. Pay TDTP")]
        [Column("wep_lserpp")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]        
        public virtual decimal EmployerPensionPayToDateThisPeriod { get; set; }

        [System.Obsolete("Use property 'EmployerPensionPayToDateThisPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _wep_lserpp { get; set; }

        /// <summary>
        /// Database column name associated with the AvcNetTax field.
        /// </summary>
        [Display(Name = "AVC Net Tax")]
        [Column("wep_avbtax")]
        public virtual bool AvcNetTax { get; set; }

        [System.Obsolete("Use property 'AvcNetTax' instead.", true)]
        [NotMapped]
        public virtual bool _wep_avbtax { get; set; }

        /// <summary>
        /// Database column name associated with the TakenOffHoldThisPeriod field.
        /// </summary>
        [Display(Name = "Taken Off Hold TP")]
        [Column("wep_offhtp")]
        public virtual bool TakenOffHoldThisPeriod { get; set; }

        [System.Obsolete("Use property 'TakenOffHoldThisPeriod' instead.", true)]
        [NotMapped]
        public virtual bool _wep_offhtp { get; set; }

        /// <summary>
        /// Gets or sets the date created for this record.
        /// </summary>
        [Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate, just above, is a non-nullable DateTime with OperaRequired. An entity
        /// built by the parameterless constructor holds DateTime.MinValue in it until something
        /// assigns it. The three-argument constructor with defaults fills it through
        /// SetDefaultValues.
        /// </summary>
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the date last modified for this record.
        /// </summary>
        [Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordLastModifiedDate, just above, is also non-nullable and required. Into never copies
        /// it, so a copy keeps the target's own value.
        /// </summary>
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the record's status flags: 1=Active, 2=Deleted, 3=Transaction.
        /// </summary>
        [Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]        
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus, just above, is a short. RecordStatusType below is its enum view, and
        /// SetDefaultValues starts it at 1.
        /// </summary>
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }

        #region Foreign Key Relationships

        /// <summary>
        /// Collection of 'PayrollEmpPenHeldContrib'.
        /// </summary>
        [Display(Name = "Collection of Emp Pen Held Contribs")]        
        public virtual ICollection<PayrollEmpPenHeldContrib> PayrollEmpPenHeldContribs { get; set; }

        /// <summary>
        /// Single instance loaded when working with 'PensionScheme'.
        /// </summary>
        [Display(Name = "Pay. Pension Scheme")]        
        public virtual PayrollPayPensionScheme PensionScheme { get; set; }

        /// <summary>
        /// Single instance loaded when working with 'CurrentPensionGroup'.
        /// </summary>
        [Display(Name = "Pension Group")]        
        public virtual PayrollPensionGroup CurrentPensionGroup { get; set; }

        /// <summary>
        /// Single instance loaded when working with 'CurrentPensionPaymentSource'.
        /// </summary>
        [Display(Name = "Pension Pay. Source")]        
        public virtual PayrollPensionPaySource CurrentPensionPaymentSource { get; set; }

        /// <summary>
        /// Single instance loaded when working with 'Employee'.
        /// </summary>
        [Display(Name = "Employee")]        
        public virtual PayrollEmployee Employee { get; set; }

        #endregion

        #region Computed Properties

        /// <summary>
        /// Get or set the record status as an enum.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Compares the stored short against the three known codes in turn. Any other value,
            // including 0 on an entity that never received defaults, returns UnknownType rather
            // than throwing.
            get
            {
                // The codes are locals rather than shared constants. They must be kept in step by
                // hand with SetDefaultValues, which writes 1, and with the setter below, which
                // writes 1 and 2.
                short StateActiveValue = 1;
                short StateDeletedValue = 2;
                short StateTransactionValue = 3;

                if (RecordStatus == StateActiveValue) return RecordStatusTypes.Active;
                else if (RecordStatus == StateDeletedValue) return RecordStatusTypes.Deleted;
                else if (RecordStatus == StateTransactionValue) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus. Any other value reaches the default
            // branch and leaves the stored code as it was.
            set
            {

                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes 1, the same code SetDefaultValues uses, so the getter reads it
                        // back as Active.
                        RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        // Writes 2, which the getter maps back to Deleted.
                        RecordStatus = 2;
                        break;

                    // Values without a case are ignored without an exception, so the caller gets
                    // no signal that nothing changed.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployerContValueOrPerc' value.
        /// </summary>
        [Display(Name = "ER Cont Val or Perc")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailEmployerContValueOrPercEnums EmployerContValueOrPercEnum
        {
            // Decimal equality ignores scale, so a stored 2.00 matches 2.0m. Codes 0 and 2 map to
            // two different members, val and Val, which differ only in letter case. Any other
            // value, including a fraction such as 1.5, gives Unknown.
            get
            {
                if (EmployerContValueOrPerc == 0.0m) return PayrollEmpPensionDetailEmployerContValueOrPercEnums.val;
                else if (EmployerContValueOrPerc == 1.0m) return PayrollEmpPensionDetailEmployerContValueOrPercEnums.Per;
                else if (EmployerContValueOrPerc == 2.0m) return PayrollEmpPensionDetailEmployerContValueOrPercEnums.Val;
                else return PayrollEmpPensionDetailEmployerContValueOrPercEnums.Unknown;
            }
            set
            {

                // The three named members round-trip: Val writes 2, val writes 0 and Per writes 1,
                // and reading back returns the same member. Unknown reaches the default branch and
                // leaves the column unchanged.
                switch (value)
                {
                    case PayrollEmpPensionDetailEmployerContValueOrPercEnums.Val:
                        EmployerContValueOrPerc = 2.0m;
                        break;

                    case PayrollEmpPensionDetailEmployerContValueOrPercEnums.val:
                        EmployerContValueOrPerc = 0.0m;
                        break;

                    case PayrollEmpPensionDetailEmployerContValueOrPercEnums.Per:
                        EmployerContValueOrPerc = 1.0m;
                        break;

                    // Unknown or any unlisted member is ignored, so the stored code keeps its
                    // previous value.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployerContValueOrPerc' value as a text representation.
        /// </summary>
        [Display(Name = "ER Cont Val or Perc")]
        [Computed]
        public virtual string EmployerContValueOrPercDisplayText
        {
            // Both 0 and 2 display as Value, so the text alone cannot tell val from Val; use the
            // enum property or the raw column when the difference matters. Codes 3 to 9, which
            // validation allows, display as an empty string.
            get
            {
                if (EmployerContValueOrPerc == 0.0m) return "Value";
                else if (EmployerContValueOrPerc == 1.0m) return "Per";
                else if (EmployerContValueOrPerc == 2.0m) return "Value";
                else return "";
            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployeeContValueOrPerc' value.
        /// </summary>
        [Display(Name = "EE Cont Val or Perc")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailEmployeeContValueOrPercEnums EmployeeContValueOrPercEnum
        {
            // Same mapping as the employer version above, but reading EmployeeContValueOrPerc. The
            // two codes are independent, so an employee code of 1 (Per) can sit beside an employer
            // code of 0 (val).
            get
            {
                if (EmployeeContValueOrPerc == 0.0m) return PayrollEmpPensionDetailEmployeeContValueOrPercEnums.val;
                else if (EmployeeContValueOrPerc == 1.0m) return PayrollEmpPensionDetailEmployeeContValueOrPercEnums.Per;
                else if (EmployeeContValueOrPerc == 2.0m) return PayrollEmpPensionDetailEmployeeContValueOrPercEnums.Val;
                else return PayrollEmpPensionDetailEmployeeContValueOrPercEnums.Unknown;
            }
            set
            {

                // Writes the same codes as the employer setter: 2 for Val, 0 for val, 1 for Per.
                // Any other member leaves the employee column unchanged.
                switch (value)
                {
                    case PayrollEmpPensionDetailEmployeeContValueOrPercEnums.Val:
                        EmployeeContValueOrPerc = 2.0m;
                        break;

                    case PayrollEmpPensionDetailEmployeeContValueOrPercEnums.val:
                        EmployeeContValueOrPerc = 0.0m;
                        break;

                    case PayrollEmpPensionDetailEmployeeContValueOrPercEnums.Per:
                        EmployeeContValueOrPerc = 1.0m;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployeeContValueOrPerc' value as a text representation.
        /// </summary>
        [Display(Name = "EE Cont Val or Perc")]
        [Computed]
        public virtual string EmployeeContValueOrPercDisplayText
        {
            // Shows Value for both 0 and 2 and Per for 1, like the employer text. Any code outside
            // those three gives an empty string.
            get
            {
                if (EmployeeContValueOrPerc == 0.0m) return "Value";
                else if (EmployeeContValueOrPerc == 1.0m) return "Per";
                else if (EmployeeContValueOrPerc == 2.0m) return "Value";
                else return "";
            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployeeAvcValueOrPerc' value.
        /// </summary>
        [Display(Name = "EE AVC Val or Perc")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums EmployeeAvcValueOrPercEnum
        {
            // Same three-code mapping again, reading EmployeeAvcValueOrPerc, which is independent
            // of both contribution codes.
            get
            {
                if (EmployeeAvcValueOrPerc == 0.0m) return PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.val;
                else if (EmployeeAvcValueOrPerc == 1.0m) return PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.Per;
                else if (EmployeeAvcValueOrPerc == 2.0m) return PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.Val;
                else return PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.Unknown;
            }
            set
            {

                // Round-trips Val, val and Per to 2, 0 and 1. Unknown leaves the AVC code as it
                // was.
                switch (value)
                {
                    case PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.Val:
                        EmployeeAvcValueOrPerc = 2.0m;
                        break;

                    case PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.val:
                        EmployeeAvcValueOrPerc = 0.0m;
                        break;

                    case PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums.Per:
                        EmployeeAvcValueOrPerc = 1.0m;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'EmployeeAvcValueOrPerc' value as a text representation.
        /// </summary>
        [Display(Name = "EE AVC Val or Perc")]
        [Computed]
        public virtual string EmployeeAvcValueOrPercDisplayText
        {
            // Shows Value for 0 and 2 and Per for 1. Any other stored code displays as an empty
            // string.
            get
            {
                if (EmployeeAvcValueOrPerc == 0.0m) return "Value";
                else if (EmployeeAvcValueOrPerc == 1.0m) return "Per";
                else if (EmployeeAvcValueOrPerc == 2.0m) return "Value";
                else return "";
            }
        }

        /// <summary>
        /// Get the flag based on the 'ContributionReason' value.
        /// </summary>
        [Display(Name = "Contribution Reason")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailContributionReasonEnums ContributionReasonEnum
        {
            // Tests the codes 0 to 11 one after another, so the result for 11 comes only after
            // eleven failed comparisons. A stored 12 or any negative code returns Unknown, even
            // though validation allows -9 to 99.
            get
            {
                if (ContributionReason == 0.0m) return PayrollEmpPensionDetailContributionReasonEnums.NotApplicable;
                else if (ContributionReason == 1.0m) return PayrollEmpPensionDetailContributionReasonEnums.LeftEmployee;
                else if (ContributionReason == 2.0m) return PayrollEmpPensionDetailContributionReasonEnums.TemporaryAbsent;
                else if (ContributionReason == 3.0m) return PayrollEmpPensionDetailContributionReasonEnums.OnFamilyLeave;
                else if (ContributionReason == 4.0m) return PayrollEmpPensionDetailContributionReasonEnums.ChosenToStopContr;
                else if (ContributionReason == 5.0m) return PayrollEmpPensionDetailContributionReasonEnums.InsufficientEarnings;
                else if (ContributionReason == 6.0m) return PayrollEmpPensionDetailContributionReasonEnums.TransferToADifferentPaySrc;
                else if (ContributionReason == 7.0m) return PayrollEmpPensionDetailContributionReasonEnums.ChangingTheirGroup;
                else if (ContributionReason == 8.0m) return PayrollEmpPensionDetailContributionReasonEnums.ChangedGroup;
                else if (ContributionReason == 9.0m) return PayrollEmpPensionDetailContributionReasonEnums.OptedOut;
                else if (ContributionReason == 10.0m) return PayrollEmpPensionDetailContributionReasonEnums.ContrToBePaidForMoreThanOneEnrol;
                else if (ContributionReason == 11.0m) return PayrollEmpPensionDetailContributionReasonEnums.EmployerDuties;
                else return PayrollEmpPensionDetailContributionReasonEnums.Unknown;
            }
            set
            {

                // Each of the twelve named members writes its own code, so getter and setter
                // round-trip: setting OptedOut writes 9, and reading 9 returns OptedOut.
                switch (value)
                {
                    case PayrollEmpPensionDetailContributionReasonEnums.NotApplicable:
                        ContributionReason = 0.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.LeftEmployee:
                        ContributionReason = 1.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.TemporaryAbsent:
                        ContributionReason = 2.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.OnFamilyLeave:
                        ContributionReason = 3.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.ChosenToStopContr:
                        ContributionReason = 4.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.InsufficientEarnings:
                        ContributionReason = 5.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.TransferToADifferentPaySrc:
                        ContributionReason = 6.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.ChangingTheirGroup:
                        ContributionReason = 7.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.ChangedGroup:
                        ContributionReason = 8.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.OptedOut:
                        ContributionReason = 9.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.ContrToBePaidForMoreThanOneEnrol:
                        ContributionReason = 10.0m;
                        break;

                    case PayrollEmpPensionDetailContributionReasonEnums.EmployerDuties:
                        ContributionReason = 11.0m;
                        break;

                    // Unknown and any unlisted member leave ContributionReason unchanged.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'ContributionReason' value as a text representation.
        /// </summary>
        [Display(Name = "Contribution Reason")]
        [Computed]
        public virtual string ContributionReasonDisplayText
        {
            // The texts follow the same twelve codes as ContributionReasonEnum. A code outside 0
            // to 11 gives an empty string, which a caller cannot tell apart from a blank label.
            get
            {
                if (ContributionReason == 0.0m) return "Not applicable";
                else if (ContributionReason == 1.0m) return "Left employee";
                else if (ContributionReason == 2.0m) return "Temporary  absent";
                else if (ContributionReason == 3.0m) return "On family leave";
                else if (ContributionReason == 4.0m) return "Chosen to stop contr.";
                else if (ContributionReason == 5.0m) return "Insufficient earnings";
                else if (ContributionReason == 6.0m) return "Transfer to a different pay. src.";
                else if (ContributionReason == 7.0m) return "Changing their group";
                else if (ContributionReason == 8.0m) return "Changed group.";
                else if (ContributionReason == 9.0m) return "Opted-out";
                else if (ContributionReason == 10.0m) return "Contr. to be paid for more than one enrol.";
                else if (ContributionReason == 11.0m) return "Employer duties";
                else return "";
            }
        }

        /// <summary>
        /// Get the flag based on the 'HoldOntoContLastperiod' value.
        /// </summary>
        [Display(Name = "Hold onto Cont. LP")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailHoldOntoContLastperiodEnums HoldOntoContLastperiodEnum
        {
            // Only 0 and 1 are named, though the column's range allows up to 9. Values 2 to 9, and
            // fractions such as 0.5, read as Unknown.
            get
            {
                if (HoldOntoContLastperiod == 0.0m) return PayrollEmpPensionDetailHoldOntoContLastperiodEnums.No;
                else if (HoldOntoContLastperiod == 1.0m) return PayrollEmpPensionDetailHoldOntoContLastperiodEnums.Yes;
                else return PayrollEmpPensionDetailHoldOntoContLastperiodEnums.Unknown;
            }
            set
            {

                // No writes 0 and Yes writes 1, matching the getter. Unknown leaves the stored
                // code unchanged.
                switch (value)
                {
                    case PayrollEmpPensionDetailHoldOntoContLastperiodEnums.No:
                        HoldOntoContLastperiod = 0.0m;
                        break;

                    case PayrollEmpPensionDetailHoldOntoContLastperiodEnums.Yes:
                        HoldOntoContLastperiod = 1.0m;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'HoldOntoContLastperiod' value as a text representation.
        /// </summary>
        [Display(Name = "Hold onto Cont. LP")]
        [Computed]
        public virtual string HoldOntoContLastperiodDisplayText
        {
            // Shows No for 0 and Yes for 1. Any other code, including those validation allows up
            // to 9, shows an empty string.
            get
            {
                if (HoldOntoContLastperiod == 0.0m) return "No";
                else if (HoldOntoContLastperiod == 1.0m) return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Get the flag based on the 'HoldOntoContThisPeriod' value.
        /// </summary>
        [Display(Name = "Hold onto Cont. TP")]
        [NotMapped]
        [Computed]
        public PayrollEmpPensionDetailHoldOntoContThisPeriodEnums HoldOntoContThisPeriodEnum
        {
            // Same two-code mapping as the last-period flag, reading HoldOntoContThisPeriod. The
            // two columns are independent.
            get
            {
                if (HoldOntoContThisPeriod == 0.0m) return PayrollEmpPensionDetailHoldOntoContThisPeriodEnums.No;
                else if (HoldOntoContThisPeriod == 1.0m) return PayrollEmpPensionDetailHoldOntoContThisPeriodEnums.Yes;
                else return PayrollEmpPensionDetailHoldOntoContThisPeriodEnums.Unknown;
            }
            set
            {

                // Round-trips No and Yes to 0 and 1. Unknown is ignored and the stored code stays
                // as it was.
                switch (value)
                {
                    case PayrollEmpPensionDetailHoldOntoContThisPeriodEnums.No:
                        HoldOntoContThisPeriod = 0.0m;
                        break;

                    case PayrollEmpPensionDetailHoldOntoContThisPeriodEnums.Yes:
                        HoldOntoContThisPeriod = 1.0m;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Get the flag based on the 'HoldOntoContThisPeriod' value as a text representation.
        /// </summary>
        [Display(Name = "Hold onto Cont. TP")]
        [Computed]
        public virtual string HoldOntoContThisPeriodDisplayText
        {
            // Shows No for 0 and Yes for 1 and an empty string otherwise, matching the last-period
            // display text.
            get
            {
                if (HoldOntoContThisPeriod == 0.0m) return "No";
                else if (HoldOntoContThisPeriod == 1.0m) return "Yes";
                else return "";
            }
        }

        #endregion
    }
}
