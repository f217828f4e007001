/*
 * Maps rows of the "wenic" table to an entity holding string codes, decimal totals and
 * carry-forward amounts, a director flag and record audit fields. The constructors can bind the
 * entity to a CompanyDatabase context, fill default values and assign a new record id, in that
 * order. CopyRecord starts a fluent copy request: WithFields and ExceptFields pick properties,
 * then Into copies them onto an existing entity, or AsPayrollNic builds a new one and copies into
 * it. RecordStatusType translates between the stored short status and an enum. Each mapped
 * property has an unmapped twin named after its column, and using that twin is a compile error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{ 
    using System = global::System;
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName. The debugger display shows the four code fields that identify a row
    /// for an employee and year.
    /// </summary>
    [Table("wenic")] 
    [DebuggerDisplay("PayrollNic [EmployeeReference={EmployeeReference}, NiYear={NiYear}, NiCode={NiCode}, SconCode={SconCode}]")]
    public  class PayrollNic : CoreModelClass
    { 
        /// <summary>
        /// The instance override and the static method below return the same literal, so a table
        /// rename must change the attribute and both methods together.
        /// </summary>
        public override string GetTableName() => "wenic";

        public static string GetDatabaseTableName() => "wenic";

        /// <summary>
        /// This constructor only runs the base constructor. It does not assign ParentContext,
        /// default values or a record id, so strings start null, decimals 0 and DirectorFlag false.
        /// </summary>
        public PayrollNic() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before the optional steps run, so SetDefaultValues and
        /// SetNewRecordId already see the owning context. With both flags false, the only
        /// difference from the parameterless constructor is the stored context.
        /// </summary>
        public PayrollNic(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId(); 
        }

        /// <summary>
        /// Strings are set to empty rather than left null. Decimal totals, PayrollPeriod and
        /// DirectorFlag are not touched here, so they keep whatever they held before, which is 0 or
        /// false on a fresh instance.
        /// </summary>
        public void SetDefaultValues()
        {
            this.EmployeeReference = "";
            this.SconCode = "";
            this.NiCode = "";
            this.NiYear = "";
            this.PayrollGroupCode = "";
            this.PeriodType = "";
            // Both audit dates take their value from the base class's Now, once for each property.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // Status 1 is the value that RecordStatusType below reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// RecordId is not declared in this class. It is filled from the base class's NewId and is
        /// never carried over by the copy request.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Creating the request copies nothing. The entity is only read later, when Into or
        /// AsPayrollNic runs, so changes made to this entity before that call still reach the copy.
        /// </summary>
        public PayrollNicCopyRecordRequest CopyRecord() => new PayrollNicCopyRecordRequest(this); public class PayrollNicCopyRecordRequest
        {  
            /// <summary>
            /// This is the source entity whose values Into reads.
            /// </summary>
            private PayrollNic ParentEntity { get; set; }
            private PayrollNic TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in Fields is eligible. Once WithFields has
            /// run, only the fields it listed are eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions are checked first in Into, so a field in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollNicCopyRecordRequest(PayrollNic entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// This call replaces the include list rather than adding to it, so only the fields
            /// from the last call count. The required first parameter means the list is never left
            /// empty. For example, WithFields(NiCode, NiYear) builds the list [NiYear, NiCode].
            /// Order and duplicates make no difference, because Into only uses Contains.
            /// </summary>
            public PayrollNicCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the earlier exclusion list. For example,
            /// ExceptFields(RecordStatus) copies every field except the status, so a copied entity
            /// keeps its own state value.
            /// </summary>
            public PayrollNicCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line copies one property when it is not excluded and the include list is empty
            /// or names it. For example, with include {NiCode, NiYear} and exclude {NiYear}, only
            /// NiCode is written. RecordId, ParentContext, both audit dates and the Employee
            /// navigation have no Fields member, so they are never copied. If the target is null, a
            /// NullReferenceException is thrown at the first copy that runs.
            /// </summary>
            public void Into(PayrollNic template)
            {
                // Every line below follows the same test. A new property needs a member in Fields
                // and its own line here, or it is silently left out of copies.
                if (!ExcludedFields.Contains(Fields.CarryForwardContractedOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarryForwardContractedOut))) template.CarryForwardContractedOut = ParentEntity.CarryForwardContractedOut;
                if (!ExcludedFields.Contains(Fields.CarryForwardContractedOutEarnings) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarryForwardContractedOutEarnings))) template.CarryForwardContractedOutEarnings = ParentEntity.CarryForwardContractedOutEarnings;
                if (!ExcludedFields.Contains(Fields.CarryForwardEmployeeNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarryForwardEmployeeNi))) template.CarryForwardEmployeeNi = ParentEntity.CarryForwardEmployeeNi;
                if (!ExcludedFields.Contains(Fields.CarryForwardEmployerNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarryForwardEmployerNi))) template.CarryForwardEmployerNi = ParentEntity.CarryForwardEmployerNi;
                if (!ExcludedFields.Contains(Fields.CarryForwardNiableEarnings) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarryForwardNiableEarnings))) template.CarryForwardNiableEarnings = ParentEntity.CarryForwardNiableEarnings;
                if (!ExcludedFields.Contains(Fields.DirectorFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorFlag))) template.DirectorFlag = ParentEntity.DirectorFlag;
                if (!ExcludedFields.Contains(Fields.EarningsUpToLelCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToLelCarryForward))) template.EarningsUpToLelCarryForward = ParentEntity.EarningsUpToLelCarryForward;
                if (!ExcludedFields.Contains(Fields.EarningsUpToLelTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToLelTotal))) template.EarningsUpToLelTotal = ParentEntity.EarningsUpToLelTotal;
                if (!ExcludedFields.Contains(Fields.EarningsUpToThrCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToThrCarryForward))) template.EarningsUpToThrCarryForward = ParentEntity.EarningsUpToThrCarryForward;
                if (!ExcludedFields.Contains(Fields.EarningsUpToThrTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToThrTotal))) template.EarningsUpToThrTotal = ParentEntity.EarningsUpToThrTotal;
                if (!ExcludedFields.Contains(Fields.EarningsUpToUapCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUapCarryForward))) template.EarningsUpToUapCarryForward = ParentEntity.EarningsUpToUapCarryForward;
                if (!ExcludedFields.Contains(Fields.EarningsUpToUapTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUapTotal))) template.EarningsUpToUapTotal = ParentEntity.EarningsUpToUapTotal;
                if (!ExcludedFields.Contains(Fields.EarningsUpToUelCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUelCarryForward))) template.EarningsUpToUelCarryForward = ParentEntity.EarningsUpToUelCarryForward;
                if (!ExcludedFields.Contains(Fields.EarningsUpToUelTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUelTotal))) template.EarningsUpToUelTotal = ParentEntity.EarningsUpToUelTotal;
                if (!ExcludedFields.Contains(Fields.EmployeeCalcdRebateBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCalcdRebateBroughtForward))) template.EmployeeCalcdRebateBroughtForward = ParentEntity.EmployeeCalcdRebateBroughtForward;
                if (!ExcludedFields.Contains(Fields.EmployeeCalcdRebateCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCalcdRebateCarryForward))) template.EmployeeCalcdRebateCarryForward = ParentEntity.EmployeeCalcdRebateCarryForward;
                if (!ExcludedFields.Contains(Fields.EmployeeRebatePaidBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeRebatePaidBroughtForward))) template.EmployeeRebatePaidBroughtForward = ParentEntity.EmployeeRebatePaidBroughtForward;
                if (!ExcludedFields.Contains(Fields.EmployeeRebatePaidCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeRebatePaidCarryForward))) template.EmployeeRebatePaidCarryForward = ParentEntity.EmployeeRebatePaidCarryForward;
                // The identifying codes, employee reference, NI code, year and SCON code, are
                // copied like any other field. A full copy therefore gives the target the same
                // identity as the source unless those fields are excluded.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.EmployerRebateBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerRebateBroughtForward))) template.EmployerRebateBroughtForward = ParentEntity.EmployerRebateBroughtForward;
                if (!ExcludedFields.Contains(Fields.EmployerRebateCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerRebateCarryForward))) template.EmployerRebateCarryForward = ParentEntity.EmployerRebateCarryForward;
                if (!ExcludedFields.Contains(Fields.NiCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCode))) template.NiCode = ParentEntity.NiCode;
                if (!ExcludedFields.Contains(Fields.NiYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiYear))) template.NiYear = ParentEntity.NiYear;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.PayrollPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollPeriod))) template.PayrollPeriod = ParentEntity.PayrollPeriod;
                if (!ExcludedFields.Contains(Fields.PeriodType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodType))) template.PeriodType = ParentEntity.PeriodType;
                // The numeric status is copied as it is, so a source marked Deleted (2) produces a
                // target marked Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SconCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SconCode))) template.SconCode = ParentEntity.SconCode;
                if (!ExcludedFields.Contains(Fields.TotalContractedOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalContractedOut))) template.TotalContractedOut = ParentEntity.TotalContractedOut;
                if (!ExcludedFields.Contains(Fields.TotalContractedOutEarnings) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalContractedOutEarnings))) template.TotalContractedOutEarnings = ParentEntity.TotalContractedOutEarnings;
                if (!ExcludedFields.Contains(Fields.TotalEmployeeNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalEmployeeNi))) template.TotalEmployeeNi = ParentEntity.TotalEmployeeNi;
                if (!ExcludedFields.Contains(Fields.TotalEmployerNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalEmployerNi))) template.TotalEmployerNi = ParentEntity.TotalEmployerNi;
                // The string, decimal, bool and short properties copied here are all value types
                // or strings, so the target shares no mutable state with the source.
                if (!ExcludedFields.Contains(Fields.TotNiableEarnings) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotNiableEarnings))) template.TotNiableEarnings = ParentEntity.TotNiableEarnings;
            }

            /// <summary>
            /// With a context, the new entity comes from the context's GetNewPayrollNic called with
            /// false and true. Without one, the plain constructor is used, so there is no record id
            /// and excluded strings stay null. Either way, Into then overwrites the chosen fields,
            /// and the source entity is left unchanged.
            /// </summary>
            public PayrollNic AsPayrollNic()
            {
                var entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollNic(false, true) : new PayrollNic();
                this.Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// There is one member for each property the copy request can transfer. The members are
        /// checked only by name in Into, so their order and numeric values do not affect copying.
        /// </summary>
        public enum Fields
        {
            CarryForwardContractedOut,
            CarryForwardContractedOutEarnings,
            CarryForwardEmployeeNi,
            CarryForwardEmployerNi,
            CarryForwardNiableEarnings,
            DirectorFlag,
            EarningsUpToLelCarryForward,
            EarningsUpToLelTotal,
            EarningsUpToThrCarryForward,
            EarningsUpToThrTotal,
            EarningsUpToUapCarryForward,
            EarningsUpToUapTotal,
            EarningsUpToUelCarryForward,
            EarningsUpToUelTotal,
            EmployeeCalcdRebateBroughtForward,
            EmployeeCalcdRebateCarryForward,
            EmployeeRebatePaidBroughtForward,
            EmployeeRebatePaidCarryForward,
            EmployeeReference,
            EmployerRebateBroughtForward,
            EmployerRebateCarryForward,
            NiCode,
            NiYear,
            PayrollGroupCode,
            PayrollPeriod,
            PeriodType,
            RecordStatus,
            SconCode,
            TotalContractedOut,
            TotalContractedOutEarnings,
            TotalEmployeeNi,
            TotalEmployerNi,
            TotNiableEarnings,
        }


        /// <summary>
        /// The employee reference is stored in column wc_ref and is the only string property marked
        /// as required. SetDefaultValues sets it to empty, so a caller must fill it in.
        /// </summary>
        [Column("wc_ref")] 
        [Display(Name = "Employee Reference")] 
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)] 
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// The error flag on Obsolete makes any use of this twin fail compilation. NotMapped keeps
        /// it out of the table mapping. This pattern repeats for every column below.
        /// </summary>
        [NotMapped()] 
        [Obsolete("Use property 'EmployeeReference' instead.", true)] 
        public virtual string _wc_ref { get; set; } 

        /// <summary>
        /// The SCON code is an optional string, set to empty by SetDefaultValues.
        /// </summary>
        [Column("wc_scon")] 
        [Display(Name = "SCON Code")] 
        public virtual string SconCode { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'SconCode' instead.", true)] 
        public virtual string _wc_scon { get; set; } 

        /// <summary>
        /// The NI code is an optional string that appears in the debugger display.
        /// </summary>
        [Column("wc_nicde")] 
        [Display(Name = "NI Code")] 
        public virtual string NiCode { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'NiCode' instead.", true)] 
        public virtual string _wc_nicde { get; set; } 

        /// <summary>
        /// The NI year is held as a string, not a number, and SetDefaultValues sets it to empty.
        /// </summary>
        [Column("wc_year")] 
        [Display(Name = "NI Year")] 
        public virtual string NiYear { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'NiYear' instead.", true)] 
        public virtual string _wc_year { get; set; } 

        /// <summary>
        /// The payroll group code is an optional string, set to empty by SetDefaultValues.
        /// </summary>
        [Column("wc_group")] 
        [Display(Name = "Payroll Group")] 
        public virtual string PayrollGroupCode { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)] 
        public virtual string _wc_group { get; set; } 

        /// <summary>
        /// The Range bounds apply only when the object is validated through data annotations.
        /// Assignment itself accepts any decimal. The bounds are uneven: nine digits on the
        /// negative side and ten on the positive side.
        /// </summary>
        [Column("wc_tnier")] 
        [Display(Name = "Total Employer NI")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal TotalEmployerNi { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'TotalEmployerNi' instead.", true)] 
        public virtual decimal _wc_tnier { get; set; } 

        /// <summary>
        /// This uses the same validation range as the other totals. SetDefaultValues does not reset
        /// this value.
        /// </summary>
        [Column("wc_tniee")] 
        [Display(Name = "Total Employee NI")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal TotalEmployeeNi { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'TotalEmployeeNi' instead.", true)] 
        public virtual decimal _wc_tniee { get; set; } 

        [Column("wc_tnico")] 
        [Display(Name = "Total Contracted Out")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal TotalContractedOut { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'TotalContractedOut' instead.", true)] 
        public virtual decimal _wc_tnico { get; set; } 

        /// <summary>
        /// Used as a display name, "Tot NI'able Earnings" is what a validation message for this
        /// field would show.
        /// </summary>
        [Column("wc_tniern")] 
        [Display(Name = "Tot NI'able Earnings")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal TotNiableEarnings { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'TotNiableEarnings' instead.", true)] 
        public virtual decimal _wc_tniern { get; set; } 

        [Column("wc_tnicoe")] 
        [Display(Name = "Total C/O Earnings")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal TotalContractedOutEarnings { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'TotalContractedOutEarnings' instead.", true)] 
        public virtual decimal _wc_tnicoe { get; set; } 

        /// <summary>
        /// The carry-forward amounts follow the same pattern as the totals: a decimal column, the
        /// same range and no default set.
        /// </summary>
        [Column("wc_cnier")] 
        [Display(Name = "C/fwd Employer NI")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CarryForwardEmployerNi { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'CarryForwardEmployerNi' instead.", true)] 
        public virtual decimal _wc_cnier { get; set; } 

        [Column("wc_cniee")] 
        [Display(Name = "C/fwd Employee NI")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CarryForwardEmployeeNi { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'CarryForwardEmployeeNi' instead.", true)] 
        public virtual decimal _wc_cniee { get; set; } 

        [Column("wc_cnico")] 
        [Display(Name = "C/fwd Contracted Out")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CarryForwardContractedOut { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'CarryForwardContractedOut' instead.", true)] 
        public virtual decimal _wc_cnico { get; set; } 

        [Column("wc_cniern")] 
        [Display(Name = "C/F NI'able Earnings")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CarryForwardNiableEarnings { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'CarryForwardNiableEarnings' instead.", true)] 
        public virtual decimal _wc_cniern { get; set; } 

        [Column("wc_cnioe")] 
        [Display(Name = "C/fwd C/O Earnings")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal CarryForwardContractedOutEarnings { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'CarryForwardContractedOutEarnings' instead.", true)] 
        public virtual decimal _wc_cnioe { get; set; } 

        /// <summary>
        /// The earnings-band totals and their carry-forward partners each map to separate columns.
        /// For example, wc_tlee pairs with wc_clee, and wc_tleee pairs with wc_cleee.
        /// </summary>
        [Column("wc_tlee")] 
        [Display(Name = "Ern up to LEL Total")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToLelTotal { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToLelTotal' instead.", true)] 
        public virtual decimal _wc_tlee { get; set; } 

        [Column("wc_teee")] 
        [Display(Name = "Ern up to THR Total")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToThrTotal { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToThrTotal' instead.", true)] 
        public virtual decimal _wc_teee { get; set; } 

        [Column("wc_tuee")] 
        [Display(Name = "Ern up to UEL Total")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToUelTotal { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToUelTotal' instead.", true)] 
        public virtual decimal _wc_tuee { get; set; } 

        [Column("wc_clee")] 
        [Display(Name = "Ern up to LEL C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToLelCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToLelCarryForward' instead.", true)] 
        public virtual decimal _wc_clee { get; set; } 

        [Column("wc_ceee")] 
        [Display(Name = "Ern up to THR C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToThrCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToThrCarryForward' instead.", true)] 
        public virtual decimal _wc_ceee { get; set; } 

        [Column("wc_cuee")] 
        [Display(Name = "Ern up to UEL C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToUelCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToUelCarryForward' instead.", true)] 
        public virtual decimal _wc_cuee { get; set; } 

        /// <summary>
        /// Column wc_tleee differs from wc_tlee only by one extra letter, so check column names
        /// carefully when editing these mappings.
        /// </summary>
        [Column("wc_tleee")] 
        [Display(Name = "Ern up to UAP Total")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToUapTotal { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToUapTotal' instead.", true)] 
        public virtual decimal _wc_tleee { get; set; } 

        [Column("wc_cleee")] 
        [Display(Name = "Ern up to UAP C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EarningsUpToUapCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EarningsUpToUapCarryForward' instead.", true)] 
        public virtual decimal _wc_cleee { get; set; } 

        /// <summary>
        /// The director flag is a bool column. SetDefaultValues never assigns it, so it stays false
        /// on a new entity unless set.
        /// </summary>
        [Column("wc_dirflg")] 
        [Display(Name = "Director Flag")] 
        public virtual bool DirectorFlag { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'DirectorFlag' instead.", true)] 
        public virtual bool _wc_dirflg { get; set; } 

        /// <summary>
        /// The period type is an optional string, set to empty by SetDefaultValues.
        /// </summary>
        [Column("wc_pertype")] 
        [Display(Name = "Period Type")] 
        public virtual string PeriodType { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'PeriodType' instead.", true)] 
        public virtual string _wc_pertype { get; set; } 

        /// <summary>
        /// The payroll period has a much narrower validation range than the amounts, from -9 to 99,
        /// although it is still a decimal.
        /// </summary>
        [Column("wc_pperiod")] 
        [Display(Name = "Payroll Period")] 
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal PayrollPeriod { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'PayrollPeriod' instead.", true)] 
        public virtual decimal _wc_pperiod { get; set; } 

        /// <summary>
        /// Here the rebate brought-forward and carry-forward values map to "terreb" and "cerreb"
        /// columns. In the copy request, each has its own Fields member.
        /// </summary>
        [Column("wc_terreb")] 
        [Display(Name = "ER Rebate B/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployerRebateBroughtForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployerRebateBroughtForward' instead.", true)] 
        public virtual decimal _wc_terreb { get; set; } 

        [Column("wc_cerreb")] 
        [Display(Name = "ER Rebate C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployerRebateCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployerRebateCarryForward' instead.", true)] 
        public virtual decimal _wc_cerreb { get; set; } 

        /// <summary>
        /// The calculated-rebate and paid-rebate values each come as a brought-forward and
        /// carry-forward pair, four columns in all.
        /// </summary>
        [Column("wc_teerebc")] 
        [Display(Name = "EE Calc'd Rebate B/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployeeCalcdRebateBroughtForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployeeCalcdRebateBroughtForward' instead.", true)] 
        public virtual decimal _wc_teerebc { get; set; } 

        [Column("wc_ceerebc")] 
        [Display(Name = "EE Calc'd Rebate C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployeeCalcdRebateCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployeeCalcdRebateCarryForward' instead.", true)] 
        public virtual decimal _wc_ceerebc { get; set; } 

        [Column("wc_teerebp")] 
        [Display(Name = "EE Rebate Paid B/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployeeRebatePaidBroughtForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployeeRebatePaidBroughtForward' instead.", true)] 
        public virtual decimal _wc_teerebp { get; set; } 

        [Column("wc_ceerebp")] 
        [Display(Name = "EE Rebate Paid C/fwd")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")] 
        public virtual decimal EmployeeRebatePaidCarryForward { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'EmployeeRebatePaidCarryForward' instead.", true)] 
        public virtual decimal _wc_ceerebp { get; set; } 

        /// <summary>
        /// SetDefaultValues assigns the creation date. The copy request never copies it, so a
        /// copied entity keeps its own date.
        /// </summary>
        [Column("datecreated")] 
        [Display(Name = "Date created")] 
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'RecordCreationDate' instead.", true)] 
        public virtual System.DateTime _datecreated { get; set; } 

        /// <summary>
        /// The last-modified date is set alongside the creation date in SetDefaultValues. It is not
        /// updated anywhere else in this class.
        /// </summary>
        [Column("datemodified")] 
        [Display(Name = "Date modified")] 
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] 
        public virtual System.DateTime _datemodified { get; set; } 

        /// <summary>
        /// The stored state is a short. The values 1, 2 and 3 are interpreted by RecordStatusType
        /// below, and any other value reads back as UnknownType.
        /// </summary>
        [Column("state")] 
        [Display(Name = "State")] 
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped()] 
        [Obsolete("Use property 'RecordStatus' instead.", true)] 
        public virtual short _state { get; set; } 


        

        /// <summary>
        /// This navigation property has no Column attribute and no Fields member, so CopyRecord
        /// never transfers it.
        /// </summary>
        [Display(Name = "Employee")] 
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// This property is not a column. It is worked out from RecordStatus each time it is read
        /// and written back to RecordStatus when it is set.
        /// </summary>
        [Computed()]
        [NotMapped()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes must match the literals used in the setter and the 1 assigned in
                // SetDefaultValues.
                const short ACTIVE_RECORD_STATUS = 1;
                const short DELETED_RECORD_STATUS = 2;
                const short TRANSACTION_RECORD_STATUS = 3;

                // For example, RecordStatus 3 reads as Transaction, while 0 or 4 reads as
                // UnknownType.
                if (this.RecordStatus == ACTIVE_RECORD_STATUS)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED_RECORD_STATUS)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION_RECORD_STATUS)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property afterwards returns the earlier
            // status.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // This stores the same code that the getter maps back to Active.
                        this.RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        // This stores the code the getter maps to Deleted. No row is removed; only
                        // the state value changes.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
    }
}
