/*
 * Maps one row of the jehead table, an estimate header with contract, account, budget, date and
 * audit columns, onto a class whose properties name their stored columns through Column
 * attributes. A header is made either bare or through the context-taking constructor, which can
 * fill strings with empty text, stamp both record dates, set state 1 and assign a record id.
 * CopyRecord starts a fluent request: WithFields and ExceptFields choose which of the 32 Fields
 * members to copy, then Into writes them onto an existing header or AsCostingEstimateHeader builds
 * a new one, through the context when there is one. RecordStatusType translates the numeric state
 * column to and from the RecordStatusTypes enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// The table name here must match the literal returned by GetTableName and
	/// GetDatabaseTableName; the three are kept separately, so renaming the table means changing
	/// all of them together.
	/// </summary>
	[Table("jehead")]
	[System.Diagnostics.DebuggerDisplay("CostingEstimateHeader [EstimateNumber={EstimateNumber}, Phase={Phase}, Description={Description}]")]
	public class CostingEstimateHeader : CoreModelClass
	{
		/// <summary>
		/// Instance form of the table name, overriding the base class member so a caller holding a
		/// CoreModelClass reference gets this table without knowing the concrete type.
		/// </summary>
		public override string GetTableName()
		{
			return "jehead";
		}

		/// <summary>
		/// Static twin of GetTableName for callers that have no instance; both return the same
		/// literal.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "jehead";
		}

		/// <summary>
		/// Leaves every property at its language default: strings and nullable dates null, decimals
		/// 0, booleans false, RecordStatus 0 (which RecordStatusType reads as UnknownType) and no
		/// ParentContext. AsCostingEstimateHeader falls back to this when the source header has no
		/// context.
		/// </summary>
		public CostingEstimateHeader()
        {
        }

        public CostingEstimateHeader(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // ParentContext is stored before either optional step, so it is set even when both
            // flags are false.
            ParentContext = parentContext;
            // Defaults are applied before the id; the two steps touch different properties, so
            // either may be skipped alone.
            if(setDefaultValues) { SetDefaultValues(); };
            if(setRecordNewId) { SetNewRecordId(); };
        }
        
        /// <summary>
        /// Gives every string column empty text rather than null, stamps both record dates from the
        /// base class's Now() and marks the row with state 1. Numeric, boolean and nullable date
        /// columns such as CostRate, OpenItem, StartDate and DateCreated are not touched and keep
        /// whatever they already held.
        /// </summary>
        public void SetDefaultValues()
        {
            EstimateNumber = "";
            Phase = "";
            ContractReference = "";
            SalesAccountCode = "";
            ProjectLeaderReference = "";
            CostingDepartmentCode = "";
            Description = "";
            Reference = "";
            ContractTerms = "";
            ModelReference = "";
            ModelPhase = "";
            Key1Field = "";
            Key2Field = "";
            Key3Field = "";
            Key4Field = "";
            Memo = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmendment = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the stored code that RecordStatusType reads back as Active.
            RecordStatus = 1; //RecordStatusTypes.Active;
        }

        public void SetNewRecordId()
        {
            // RecordId comes from the base class's NewId(); it is not among the Fields that a copy
            // request carries over, so a copy never inherits the source's id.
            RecordId = NewId();
        }

        /// <summary>
        /// Begins a copy from this header; nothing is written until Into or AsCostingEstimateHeader
        /// is called on the returned request. Example:
        /// CopyRecord().ExceptFields(Fields.EstimateNumber, Fields.Phase).AsCostingEstimateHeader()
        /// yields a new header with every other listed field taken from this one.
        /// </summary>
        public CostingEstimateHeaderCopyRecordRequest CopyRecord()
        {
            return new CostingEstimateHeaderCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source header plus an include list and an exclude list; a field is copied when
        /// it is not excluded and the include list is either empty or names it.
        /// </summary>
        public class CostingEstimateHeaderCopyRecordRequest
        {
            private CostingEstimateHeader ParentEntity { get; set; }
            private CostingEstimateHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means all fields, so these initializers give copy-everything
            /// behaviour when neither WithFields nor ExceptFields is called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingEstimateHeaderCopyRecordRequest(CostingEstimateHeader entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it, so
            /// WithFields(Fields.Memo).WithFields(Fields.Phase) copies only Phase. The separate
            /// first parameter makes at least one field required; it is appended after the params
            /// array, and order has no effect because only Contains is used.
            /// </summary>
            public CostingEstimateHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields; exclusion is tested first
            /// in Into, so a field named in both lists is not copied.
            /// </summary>
            public CostingEstimateHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Writes the chosen source values onto the given header, leaving every other property
            /// of the target as it was. Trace: with IncludedFields {Phase, Description} and
            /// ExcludedFields {Description}, only the Phase line passes both tests, so the target
            /// gets only the source Phase. With both lists empty all 32 assignments run. RecordId,
            /// the two record dates and the navigation properties have no Fields member and are
            /// never copied.
            /// </summary>
            public void Into (CostingEstimateHeader template)
            {
                if (!ExcludedFields.Contains(Fields.ContractReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractReference))) { template.ContractReference = ParentEntity.ContractReference; }
                if (!ExcludedFields.Contains(Fields.ContractTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractTerms))) { template.ContractTerms = ParentEntity.ContractTerms; }
                if (!ExcludedFields.Contains(Fields.CostBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostBudget))) { template.CostBudget = ParentEntity.CostBudget; }
                if (!ExcludedFields.Contains(Fields.CostingDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingDepartmentCode))) { template.CostingDepartmentCode = ParentEntity.CostingDepartmentCode; }
                if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate))) { template.CostRate = ParentEntity.CostRate; }
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) { template.DateCreated = ParentEntity.DateCreated; }
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) { template.DateLastAmendment = ParentEntity.DateLastAmendment; }
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) { template.Description = ParentEntity.Description; }
                if (!ExcludedFields.Contains(Fields.EstimateNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EstimateNumber))) { template.EstimateNumber = ParentEntity.EstimateNumber; }
                if (!ExcludedFields.Contains(Fields.ExpectedCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExpectedCompletion))) { template.ExpectedCompletion = ParentEntity.ExpectedCompletion; }
                if (!ExcludedFields.Contains(Fields.FromEstimate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromEstimate))) { template.FromEstimate = ParentEntity.FromEstimate; }
                if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field))) { template.Key1Field = ParentEntity.Key1Field; }
                if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field))) { template.Key2Field = ParentEntity.Key2Field; }
                if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field))) { template.Key3Field = ParentEntity.Key3Field; }
                if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field))) { template.Key4Field = ParentEntity.Key4Field; }
                if (!ExcludedFields.Contains(Fields.LengthInDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LengthInDays))) { template.LengthInDays = ParentEntity.LengthInDays; }
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) { template.Memo = ParentEntity.Memo; }
                if (!ExcludedFields.Contains(Fields.ModelPhase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelPhase))) { template.ModelPhase = ParentEntity.ModelPhase; }
                if (!ExcludedFields.Contains(Fields.ModelReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelReference))) { template.ModelReference = ParentEntity.ModelReference; }
                if (!ExcludedFields.Contains(Fields.OpenItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpenItem))) { template.OpenItem = ParentEntity.OpenItem; }
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) { template.Phase = ParentEntity.Phase; }
                if (!ExcludedFields.Contains(Fields.ProjectLeaderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProjectLeaderReference))) { template.ProjectLeaderReference = ParentEntity.ProjectLeaderReference; }
                // RecordStatus is copied as the raw state code, so a source holding code 2 passes
                // that code to the target unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; }
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) { template.Reference = ParentEntity.Reference; }
                if (!ExcludedFields.Contains(Fields.RevenueBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevenueBudget))) { template.RevenueBudget = ParentEntity.RevenueBudget; }
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) { template.SalesAccountCode = ParentEntity.SalesAccountCode; }
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate))) { template.StartDate = ParentEntity.StartDate; }
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) { template.TimeCreated = ParentEntity.TimeCreated; }
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) { template.TimeLastAmendment = ParentEntity.TimeLastAmendment; }
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) { template.UserCreated = ParentEntity.UserCreated; }
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) { template.UserLastAmendment = ParentEntity.UserLastAmendment; }
                if (!ExcludedFields.Contains(Fields.WriteOffBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WriteOffBudget))) { template.WriteOffBudget = ParentEntity.WriteOffBudget; }
            }
            
            /// <summary>
            /// Builds the target first and then runs Into on it, so copied values overwrite
            /// whatever the creation step filled in. With a context the header comes from the
            /// context's GetNewCostingEstimateHeader(false, true); without one the bare constructor
            /// is used, which leaves uncopied strings null and RecordId unset.
            /// </summary>
            public CostingEstimateHeader AsCostingEstimateHeader()
            {
                CostingEstimateHeader newEntity;
                if(ParentEntity.ParentContext != null)
                {
                    // The cast throws InvalidCastException if the stored context is not a
                    // CompanyDatabase.
                    newEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingEstimateHeader(false, true);
                }
                else
                {
                    newEntity = new CostingEstimateHeader();
                }

                Into(newEntity);

                return newEntity;
            }
        }

        /// <summary>
        /// Names the 32 copyable properties, one per assignment in Into; adding a column to the
        /// copy needs a new member here and a matching line there, since nothing maps members to
        /// properties automatically.
        /// </summary>
        public enum Fields
        {
            ContractReference,
            ContractTerms,
            CostBudget,
            CostingDepartmentCode,
            CostRate,
            DateCreated,
            DateLastAmendment,
            Description,
            EstimateNumber,
            ExpectedCompletion,
            FromEstimate,
            Key1Field,
            Key2Field,
            Key3Field,
            Key4Field,
            LengthInDays,
            Memo,
            ModelPhase,
            ModelReference,
            OpenItem,
            Phase,
            ProjectLeaderReference,
            RecordStatus,
            Reference,
            RevenueBudget,
            SalesAccountCode,
            StartDate,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmendment,
            WriteOffBudget
        }

		/// <summary>
		/// Column maps the property to its stored column name; Display supplies the caption used
		/// for UI and validation messages.
		/// </summary>
		[Column(("jh_estdoc"))]
		[Display(Name="Estimate")]
		public virtual String      EstimateNumber {get; set;} // jh_estdoc

		/// <summary>
		/// Each underscore-named twin carries the raw column name, is kept out of the mapping by
		/// NotMapped, and is marked Obsolete with the error flag set, so any code that still uses
		/// it fails to compile; the same pattern repeats for every column below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'EstimateNumber' instead.", true)]
		public virtual String      _jh_estdoc {get; set;} // jh_estdoc

		[Column(("jh_phase"))]
		[Display(Name="Phase")]
		public virtual String      Phase {get; set;} // jh_phase

		[NotMapped]
		[Obsolete("Use property 'Phase' instead.", true)]
		public virtual String      _jh_phase {get; set;} // jh_phase

		[Column(("jh_cntract"))]
		[Display(Name="Contract")]
		public virtual String      ContractReference {get; set;} // jh_cntract

		[NotMapped]
		[Obsolete("Use property 'ContractReference' instead.", true)]
		public virtual String      _jh_cntract {get; set;} // jh_cntract

		[Column(("jh_account"))]
		[Display(Name="Account")]
		public virtual String      SalesAccountCode {get; set;} // jh_account

		[NotMapped]
		[Obsolete("Use property 'SalesAccountCode' instead.", true)]
		public virtual String      _jh_account {get; set;} // jh_account

		[Column(("jh_leader"))]
		[Display(Name="Proj Leader")]
		public virtual String      ProjectLeaderReference {get; set;} // jh_leader

		[NotMapped]
		[Obsolete("Use property 'ProjectLeaderReference' instead.", true)]
		public virtual String      _jh_leader {get; set;} // jh_leader

		[Column(("jh_prjdept"))]
		[Display(Name="Department")]
		public virtual String      CostingDepartmentCode {get; set;} // jh_prjdept

		[NotMapped]
		[Obsolete("Use property 'CostingDepartmentCode' instead.", true)]
		public virtual String      _jh_prjdept {get; set;} // jh_prjdept

		[Column(("jh_desc"))]
		[Display(Name="Description")]
		public virtual String      Description {get; set;} // jh_desc

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual String      _jh_desc {get; set;} // jh_desc

		[Column(("jh_custref"))]
		[Display(Name="Reference")]
		public virtual String      Reference {get; set;} // jh_custref

		[NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual String      _jh_custref {get; set;} // jh_custref

		[Column(("jh_terms"))]
		[Display(Name="Contract Terms")]
		public virtual String      ContractTerms {get; set;} // jh_terms

		[NotMapped]
		[Obsolete("Use property 'ContractTerms' instead.", true)]
		public virtual String      _jh_terms {get; set;} // jh_terms

		/// <summary>
		/// Range is only checked when DataAnnotations validation runs, not by the setter; a
		/// CostRate of 1000 can be assigned but fails validation, while -99 and 999 themselves pass
		/// because the bounds are inclusive.
		/// </summary>
		[Column(("jh_rate"))]
		[Display(Name="Cost Rate")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual Decimal     CostRate {get; set;} // jh_rate

		[NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual Decimal     _jh_rate {get; set;} // jh_rate

		/// <summary>
		/// Nullable, so a header can have no start date; SetDefaultValues leaves it null.
		/// </summary>
		[Column(("jh_stdate"))]
		[Display(Name="Start Date")]
		public virtual DateTime?   StartDate {get; set;} // jh_stdate

		[NotMapped]
		[Obsolete("Use property 'StartDate' instead.", true)]
		public virtual DateTime?   _jh_stdate {get; set;} // jh_stdate

		/// <summary>
		/// LengthInDays is a decimal with its own range of -999 to 9999, so fractional lengths
		/// within that range pass the check.
		/// </summary>
		[Column(("jh_length"))]
		[Display(Name="Length in Days")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual Decimal     LengthInDays {get; set;} // jh_length

		[NotMapped]
		[Obsolete("Use property 'LengthInDays' instead.", true)]
		public virtual Decimal     _jh_length {get; set;} // jh_length

		[Column(("jh_xcmp"))]
		[Display(Name="Expected Completion")]
		public virtual DateTime?   ExpectedCompletion {get; set;} // jh_xcmp

		[NotMapped]
		[Obsolete("Use property 'ExpectedCompletion' instead.", true)]
		public virtual DateTime?   _jh_xcmp {get; set;} // jh_xcmp

		/// <summary>
		/// Neither the constructors nor SetDefaultValues set this flag, so a new header starts with
		/// false.
		/// </summary>
		[Column(("jh_opntype"))]
		[Display(Name="Open Item")]
		public virtual Boolean     OpenItem {get; set;} // jh_opntype

		[NotMapped]
		[Obsolete("Use property 'OpenItem' instead.", true)]
		public virtual Boolean     _jh_opntype {get; set;} // jh_opntype

		/// <summary>
		/// The budget ranges allow one more digit on the positive side than the negative: for
		/// CostBudget 999999999999 passes but -999999999999 fails.
		/// </summary>
		[Column(("jh_ttcstbg"))]
		[Display(Name="Cost Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual Decimal     CostBudget {get; set;} // jh_ttcstbg

		[NotMapped]
		[Obsolete("Use property 'CostBudget' instead.", true)]
		public virtual Decimal     _jh_ttcstbg {get; set;} // jh_ttcstbg

		[Column(("jh_ttwofbg"))]
		[Display(Name="Write Off Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual Decimal     WriteOffBudget {get; set;} // jh_ttwofbg

		[NotMapped]
		[Obsolete("Use property 'WriteOffBudget' instead.", true)]
		public virtual Decimal     _jh_ttwofbg {get; set;} // jh_ttwofbg

		/// <summary>
		/// Revenue budget allows one digit more than the cost and write-off budgets on each side.
		/// </summary>
		[Column(("jh_ttrevbg"))]
		[Display(Name="Revenue Budget")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual Decimal     RevenueBudget {get; set;} // jh_ttrevbg

		[NotMapped]
		[Obsolete("Use property 'RevenueBudget' instead.", true)]
		public virtual Decimal     _jh_ttrevbg {get; set;} // jh_ttrevbg

		[Column(("jh_prevest"))]
		[Display(Name="From Estimate")]
		public virtual Boolean     FromEstimate {get; set;} // jh_prevest

		[NotMapped]
		[Obsolete("Use property 'FromEstimate' instead.", true)]
		public virtual Boolean     _jh_prevest {get; set;} // jh_prevest

		/// <summary>
		/// ModelReference and ModelPhase are plain strings; nothing in this class looks up or
		/// checks another header from them.
		/// </summary>
		[Column(("jh_prevref"))]
		[Display(Name="Model Reference")]
		public virtual String      ModelReference {get; set;} // jh_prevref

		[NotMapped]
		[Obsolete("Use property 'ModelReference' instead.", true)]
		public virtual String      _jh_prevref {get; set;} // jh_prevref

		[Column(("jh_prevphs"))]
		[Display(Name="Model Phase")]
		public virtual String      ModelPhase {get; set;} // jh_prevphs

		[NotMapped]
		[Obsolete("Use property 'ModelPhase' instead.", true)]
		public virtual String      _jh_prevphs {get; set;} // jh_prevphs

		[Column(("jh_key1"))]
		[Display(Name="Key 1 Field")]
		public virtual String      Key1Field {get; set;} // jh_key1

		[NotMapped]
		[Obsolete("Use property 'Key1Field' instead.", true)]
		public virtual String      _jh_key1 {get; set;} // jh_key1

		[Column(("jh_key2"))]
		[Display(Name="Key 2 Field")]
		public virtual String      Key2Field {get; set;} // jh_key2

		[NotMapped]
		[Obsolete("Use property 'Key2Field' instead.", true)]
		public virtual String      _jh_key2 {get; set;} // jh_key2

		[Column(("jh_key3"))]
		[Display(Name="Key 3 Field")]
		public virtual String      Key3Field {get; set;} // jh_key3

		[NotMapped]
		[Obsolete("Use property 'Key3Field' instead.", true)]
		public virtual String      _jh_key3 {get; set;} // jh_key3

		[Column(("jh_key4"))]
		[Display(Name="Key 4 Field")]
		public virtual String      Key4Field {get; set;} // jh_key4

		[NotMapped]
		[Obsolete("Use property 'Key4Field' instead.", true)]
		public virtual String      _jh_key4 {get; set;} // jh_key4

		/// <summary>
		/// The remaining audit columns use the sq_ prefix instead of jh_; times are kept as strings
		/// beside their nullable dates, and SetDefaultValues blanks the time and user strings but
		/// not DateCreated or DateLastAmendment.
		/// </summary>
		[Column(("sq_memo"))]
		[Display(Name="Memo")]
		public virtual String      Memo {get; set;} // sq_memo

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual String      _sq_memo {get; set;} // sq_memo

		[Column(("sq_crdate"))]
		[Display(Name="Date Created")]
		public virtual DateTime?   DateCreated {get; set;} // sq_crdate

		[NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime?   _sq_crdate {get; set;} // sq_crdate

		[Column(("sq_crtime"))]
		[Display(Name="Time Created")]
		public virtual String      TimeCreated {get; set;} // sq_crtime

		[NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual String      _sq_crtime {get; set;} // sq_crtime

		[Column(("sq_cruser"))]
		[Display(Name="User Created")]
		public virtual String      UserCreated {get; set;} // sq_cruser

		[NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual String      _sq_cruser {get; set;} // sq_cruser

		[Column(("sq_amdate"))]
		[Display(Name="Date Last Amendment")]
		public virtual DateTime?   DateLastAmendment {get; set;} // sq_amdate

		[NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual DateTime?   _sq_amdate {get; set;} // sq_amdate

		[Column(("sq_amtime"))]
		[Display(Name="Time Last Amendment")]
		public virtual String      TimeLastAmendment {get; set;} // sq_amtime

		[NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual String      _sq_amtime {get; set;} // sq_amtime

		[Column(("sq_amuser"))]
		[Display(Name="User Last Amendment")]
		public virtual String      UserLastAmendment {get; set;} // sq_amuser

		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual String      _sq_amuser {get; set;} // sq_amuser

		/// <summary>
		/// Unlike the sq_ dates these are non-nullable and marked OperaRequired; SetDefaultValues
		/// fills both, while the bare constructor leaves them at DateTime.MinValue.
		/// </summary>
		[Column(("datecreated"))]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate {get; set;} // datecreated

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated {get; set;} // datecreated

		[Column(("datemodified"))]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate {get; set;} // datemodified

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified {get; set;} // datemodified

		/// <summary>
		/// State is required as a small integer; 1, 2 and 3 are the only codes RecordStatusType
		/// maps to a named status.
		/// </summary>
		[Column(("state"))]
		[Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16       RecordStatus {get; set;} // state

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16       _state {get; set;} // state

		/// <summary>
		/// Navigation properties have no Column attribute and no Fields member, so copy requests
		/// leave them on the target unchanged.
		/// </summary>
		[Display(Name="Collection of Estimate Details")]
		public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { get; set; }

		[Display(Name="Accounts (SL)")]
		public virtual SalesAccount SalesAccount { get; set; }

		[Display(Name="Contract")]
		public virtual CostingContract Contract { get; set; }

		[Display(Name="Department")]
		public virtual CostingDepartment CostingDepartment { get; set; }


        //Calculated field to work with "state" and RecordStatusTypes
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The getter compares the raw code against fixed local numbers instead of casting,
                // so the result does not depend on the numeric values of RecordStatusTypes
                // members. Trace: RecordStatus 3 returns Transaction; 0, as left by the bare
                // constructor, or any code above 3 returns UnknownType.
                short active = 1;// RecordStatusTypes.Active;
                short deleted = 2;// RecordStatusTypes.Deleted;
                short txn = 3;// RecordStatusTypes.Transaction;

                if (RecordStatus == active) { return RecordStatusTypes.Active; }
                else if (RecordStatus == deleted) { return RecordStatusTypes.Deleted; }
                else if (RecordStatus == txn) { return RecordStatusTypes.Transaction; }
                else { return RecordStatusTypes.UnknownType; };
            }
            set
            {
                // Only Active and Deleted are written back, as 1 and 2; assigning Transaction or
                // UnknownType matches no case and leaves RecordStatus unchanged, so a later get
                // returns the previous status.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; //RecordStatusTypes.Active;
                        break;

                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; //RecordStatusTypes.Deleted;
                        break;
                }
            }
        }

    } // End Class CostingEstimateHeader

} // End namespace
