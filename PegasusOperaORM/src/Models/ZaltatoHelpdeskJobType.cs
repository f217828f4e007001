/*
 * Maps one helpdesk job or call type row of the dminvcod table onto a model object, with one
 * mapped property per column and defaults that new records start from. A record is usually built
 * through the constructor that takes a context, which stores the context and then, on request,
 * applies SetDefaultValues and SetNewRecordId in that order. CopyRecord returns a nested builder
 * that holds the source record. WithFields and ExceptFields narrow which Fields members that
 * builder will copy, and Into or AsZaltatoHelpdeskJobType then writes the chosen values onto
 * another record. RecordId and the two date columns are not in Fields, so the builder never copies
 * them.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Job / Call Type
    /// </summary>
    [Table("dminvcod")]
    public class ZaltatoHelpdeskJobType : CoreModelClass
    {
        #region GetTableName
        /// <summary>
        /// Returns the same literal as GetDatabaseTableName and the Table attribute on the class.
        /// Nothing ties the three together, so if the table name changes, all three must be
        /// changed.
        /// </summary>
        public override string GetTableName()
        {
            return "dminvcod";
        }
        #endregion

        #region GetDatabaseTableName
        /// <summary>
        /// Static twin of GetTableName, callable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dminvcod";
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every property at its CLR default: strings null, numbers 0, flags false, dates
        /// DateTime.MinValue and RecordStatus 0, which RecordStatusType reads as UnknownType.
        /// AsZaltatoHelpdeskJobType falls back to this form when the source record has no context.
        /// </summary>
        public ZaltatoHelpdeskJobType()
        {
        }

        /// <summary>
        /// The context is stored first, then the defaults, then the id. With both flags false, the
        /// record only gains its context and otherwise matches the parameterless form.
        /// </summary>
        public ZaltatoHelpdeskJobType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            // The id step runs after the defaults. SetDefaultValues does not touch RecordId, so
            // neither step undoes the other.
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion

        #region SetDefaultValues
        /// <summary>
        /// Only the string columns get explicit values, set to empty so they are never null on a
        /// defaulted record. The int, bool and decimal columns are not touched here and keep what
        /// they held, which on a fresh instance is 0 or false.
        /// </summary>
        public void SetDefaultValues()
        {
            // Set Default Values
            dminvcodCode = "";
            dminvcodDescription = "";
            OpportunityReferralMethod = "";
            OpportunitySalesStage = "";
            OpportunitySalesType = "";
            DefaultHelpdeskDescription = "";
            DefaultHelpdeskResolution = "";
            dminvcodDefaultPriority = "";
            DefaultBillTo = "";
            DefaultSlaProfileOverride = "";
            DefaultOutcomeCode = "";
            DefaultFaultCode = "";
            // Each date takes its own Now() call, so both stamps marked OperaRequired hold a value
            // rather than DateTime.MinValue.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Code 1 is what RecordStatusType reports as Active.
            RecordStatus = 1;
        }

        #endregion

        #region SetNewRecordId
        /// <summary>
        /// Replaces any existing RecordId with a fresh NewId() value, so calling this on a loaded
        /// record gives the object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            // Set Record ID
            RecordId = NewId();
        }

        #endregion

        #region CopyRecord
        /// <summary>
        /// Returns a builder. Nothing is copied until Into or AsZaltatoHelpdeskJobType is called, and
        /// the copy reads the source's values at that moment.
        /// </summary>
        public ZaltatoHelpdeskJobTypeCopyRecordRequest CopyRecord()
        {
            return new ZaltatoHelpdeskJobTypeCopyRecordRequest(this);
        }
        #endregion

        #region Data Fields

        #region dminvcodCode
        /// <summary>
        /// Job Type Code
        /// </summary>
        [Column("jtcode"), DisplayAttribute(Name = "Code")]
        public virtual string dminvcodCode { get; set; }
        /// <summary>
        /// NotMapped keeps this property off the table. Obsolete with true makes any use of it a
        /// compile error, so code that still names the raw column jtcode must switch to
        /// dminvcodCode. The same pairing repeats for every underscored property below.
        /// </summary>
        [NotMapped, Obsolete("Use property 'dminvcodCode' instead.", true)]
        public virtual string _jtcode { get; set; }
        #endregion

        #region dminvcodDescription
        /// <summary>
        /// Description
        /// </summary>
        [Column("jtdesc"), DisplayAttribute(Name = "Description")]
        public virtual string dminvcodDescription { get; set; }
        [NotMapped, Obsolete("Use property 'dminvcodDescription' instead.", true)]
        public virtual string _jtdesc { get; set; }
        #endregion

        #region WorksheetItemsFoc
        /// <summary>
        /// Free Of Charge Flag
        /// </summary>
        [Column("jtfoc"), DisplayAttribute(Name = "FOC Flag")]
        public virtual bool WorksheetItemsFoc { get; set; }
        [NotMapped, Obsolete("Use property 'WorksheetItemsFoc' instead.", true)]
        public virtual bool _jtfoc { get; set; }
        #endregion

        #region WorksheetItemsChargeable
        /// <summary>
        /// Chargeable Flag
        /// </summary>
        [Column("jtcharge"), DisplayAttribute(Name = "Charge Flag")]
        public virtual bool WorksheetItemsChargeable { get; set; }
        [NotMapped, Obsolete("Use property 'WorksheetItemsChargeable' instead.", true)]
        public virtual bool _jtcharge { get; set; }
        #endregion

        #region AutoCreateSalesOpportunity
        /// <summary>
        /// Create Opportunity Flag
        /// </summary>
        [Column("jtopp"), DisplayAttribute(Name = "Create Opportunity")]
        public virtual bool AutoCreateSalesOpportunity { get; set; }
        [NotMapped, Obsolete("Use property 'AutoCreateSalesOpportunity' instead.", true)]
        public virtual bool _jtopp { get; set; }
        #endregion

        #region dminvcodNotUsed
        /// <summary>
        /// Not Used Flag
        /// </summary>
        [Column("jtjc"), DisplayAttribute(Name = "N/ A")]
        public virtual bool dminvcodNotUsed { get; set; }
        [NotMapped, Obsolete("Use property 'dminvcodNotUsed' instead.", true)]
        public virtual bool _jtjc { get; set; }
        #endregion

        #region FixedPriceViaQuotation
        /// <summary>
        /// Fixed Price Via Quotation Flag
        /// </summary>
        [Column("jtfixed"), DisplayAttribute(Name = "Fixed Price Via Quotation")]
        public virtual bool FixedPriceViaQuotation { get; set; }
        [NotMapped, Obsolete("Use property 'FixedPriceViaQuotation' instead.", true)]
        public virtual bool _jtfixed { get; set; }
        #endregion

        #region OpportunityReferralMethod
        /// <summary>
        /// Opportunity Referral Method
        /// </summary>
        [Column("referred"), DisplayAttribute(Name = "Opportunity Referral Method")]
        public virtual string OpportunityReferralMethod { get; set; }
        [NotMapped, Obsolete("Use property 'OpportunityReferralMethod' instead.", true)]
        public virtual string _referred { get; set; }
        #endregion

        #region OpportunitySalesStage
        /// <summary>
        /// Opportunity Sales Stage
        /// </summary>
        [Column("salestage"), DisplayAttribute(Name = "Opportunity Sales Stage")]
        public virtual string OpportunitySalesStage { get; set; }
        [NotMapped, Obsolete("Use property 'OpportunitySalesStage' instead.", true)]
        public virtual string _salestage { get; set; }
        #endregion

        #region OpportunitySalesType
        /// <summary>
        /// Opportunity Sales Type
        /// </summary>
        [Column("saletype"), DisplayAttribute(Name = "Opportunity Sales Type")]
        public virtual string OpportunitySalesType { get; set; }
        [NotMapped, Obsolete("Use property 'OpportunitySalesType' instead.", true)]
        public virtual string _saletype { get; set; }
        #endregion

        #region ForcastedClosePlusDays
        /// <summary>
        /// Plus Days Value
        /// </summary>
        [Column("plusdays"), DisplayAttribute(Name = "Forcasted Close + Days"), RangeAttribute(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForcastedClosePlusDays { get; set; }
        /// <summary>
        /// The Range attribute on ForcastedClosePlusDays bounds it to -99 through 999 only when the
        /// model is validated through data annotations. The setter accepts any decimal, so 1000 is
        /// stored as is until validation runs.
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForcastedClosePlusDays' instead.", true)]
        public virtual decimal _plusdays { get; set; }
        #endregion

        #region dminvcodExcludeFromPipeline
        /// <summary>
        /// Exclude From Sales/Case Pipeline
        /// </summary>
        [Column("pipeexcl"), DisplayAttribute(Name = "Exclude From Pipeline")]
        public virtual bool dminvcodExcludeFromPipeline { get; set; }
        [NotMapped, Obsolete("Use property 'dminvcodExcludeFromPipeline' instead.", true)]
        public virtual bool _pipeexcl { get; set; }
        #endregion

        #region DefaultOwnerId
        /// <summary>
        /// Default Call Owner
        /// </summary>
        [Column("ownerid"), DisplayAttribute(Name = "Default Owner ID")]
        public virtual int DefaultOwnerId { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultOwnerId' instead.", true)]
        public virtual int _ownerid { get; set; }
        #endregion

        #region DefaultHelpdeskDescription
        /// <summary>
        /// Default Call Description
        /// </summary>
        [Column("calldesc"), DisplayAttribute(Name = "Default Call Description")]
        public virtual string DefaultHelpdeskDescription { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultHelpdeskDescription' instead.", true)]
        public virtual string _calldesc { get; set; }
        #endregion

        #region DefaultHelpdeskResolution
        /// <summary>
        /// Default Call Resolution
        /// </summary>
        [Column("resolution"), DisplayAttribute(Name = "Default Call Resolution")]
        public virtual string DefaultHelpdeskResolution { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultHelpdeskResolution' instead.", true)]
        public virtual string _resolution { get; set; }
        #endregion

        #region DefaultAllocateTo
        /// <summary>
        /// Default Allocate To
        /// </summary>
        [Column("allocownid"), DisplayAttribute(Name = "Default Allocate To")]
        public virtual int DefaultAllocateTo { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultAllocateTo' instead.", true)]
        public virtual int _allocownid { get; set; }
        #endregion

        #region dminvcodDefaultPriority
        /// <summary>
        /// Default Priority
        /// </summary>
        [Column("priority"), DisplayAttribute(Name = "Default Priority")]
        public virtual string dminvcodDefaultPriority { get; set; }
        [NotMapped, Obsolete("Use property 'dminvcodDefaultPriority' instead.", true)]
        public virtual string _priority { get; set; }
        #endregion

        #region DefaultBillTo
        /// <summary>
        /// Default Invoice To
        /// </summary>
        [Column("billto"), DisplayAttribute(Name = "Default Bill To")]
        public virtual string DefaultBillTo { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultBillTo' instead.", true)]
        public virtual string _billto { get; set; }
        #endregion

        #region DefaultSlaProfileOverride
        /// <summary>
        /// Default SLA Profile Override
        /// </summary>
        [Column("slaprofile"), DisplayAttribute(Name = "Default SLA Profile Override")]
        public virtual string DefaultSlaProfileOverride { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultSlaProfileOverride' instead.", true)]
        public virtual string _slaprofile { get; set; }
        #endregion

        #region DefaultInsurerId
        /// <summary>
        /// Default Insurer
        /// </summary>
        [Column("insurerid"), DisplayAttribute(Name = "Default Insurer ID")]
        public virtual int DefaultInsurerId { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultInsurerId' instead.", true)]
        public virtual int _insurerid { get; set; }
        #endregion

        #region DefaultSubcontractorId
        /// <summary>
        /// Default Preferred Subcontractor
        /// </summary>
        [Column("repstatid"), DisplayAttribute(Name = "Default Subcontractor ID")]
        public virtual int DefaultSubcontractorId { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultSubcontractorId' instead.", true)]
        public virtual int _repstatid { get; set; }
        #endregion

        #region DefaultOutcomeCode
        /// <summary>
        /// Default Call Outcome
        /// </summary>
        [Column("outcome"), DisplayAttribute(Name = "Default Outcome Code")]
        public virtual string DefaultOutcomeCode { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultOutcomeCode' instead.", true)]
        public virtual string _outcome { get; set; }
        #endregion

        #region DefaultFaultCode
        /// <summary>
        /// Default Fault Code
        /// </summary>
        [Column("faultcode"), DisplayAttribute(Name = "Default Fault Code")]
        public virtual string DefaultFaultCode { get; set; }
        [NotMapped, Obsolete("Use property 'DefaultFaultCode' instead.", true)]
        public virtual string _faultcode { get; set; }
        #endregion

        #region RecordCreationDate
        /// <summary>
        /// Record Created Date 
        /// </summary>
        [Column("datecreated"), DisplayAttribute(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        #endregion

        #region RecordLastModifiedDate
        /// <summary>
        /// Record Last Modified Date 
        /// </summary>
        [Column("datemodified"), DisplayAttribute(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        #endregion

        #region RecordStatus
        /// <summary>
        /// state
        /// </summary>
        [Column("state"), DisplayAttribute(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus holds the raw short code, and RecordStatusType below is a typed view of the
        /// same value. Setting RecordStatusType to Active or Deleted rewrites this field.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion

        #region RecordStatusType
        /// <summary>
        /// state
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored code by plain comparison: 1 is Active, 2 is Deleted and 3 is
            // Transaction. Any other value, such as the 0 left by the parameterless constructor,
            // gives UnknownType.
            get
            {
                // The codes are local constants compared directly, so the mapping stays fixed at
                // 1, 2 and 3 whatever numeric values the RecordStatusTypes members carry.
                short recordStatusActiveType = 1;
                short recordStatusDeletedType = 2;
                short recordStatusTransactionType = 3;

                if (RecordStatus == recordStatusActiveType)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusDeletedType)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTransactionType)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Writes 1 for Active and 2 for Deleted, the same codes the getter reads, so setting
            // Deleted and reading back gives Deleted.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion

        #endregion

        #region Copy Record

        #region Copy Record Job Type

        /// <summary>
        /// Has one member per property the copy builder may transfer, each checked by its own
        /// branch in Into. RecordId, RecordCreationDate and RecordLastModifiedDate have no member
        /// and so are never copied. A new column that should be copyable needs both a member here
        /// and a matching branch in Into.
        /// </summary>
        public enum Fields
        {
            AutoCreateSalesOpportunity,
            DefaultAllocateTo,
            DefaultBillTo,
            DefaultFaultCode,
            DefaultHelpdeskDescription,
            DefaultHelpdeskResolution,
            DefaultInsurerId,
            DefaultOutcomeCode,
            DefaultOwnerId,
            DefaultSlaProfileOverride,
            DefaultSubcontractorId,
            dminvcodCode,
            dminvcodDefaultPriority,
            dminvcodDescription,
            dminvcodExcludeFromPipeline,
            dminvcodNotUsed,
            FixedPriceViaQuotation,
            ForcastedClosePlusDays,
            OpportunityReferralMethod,
            OpportunitySalesStage,
            OpportunitySalesType,
            RecordStatus,
            WorksheetItemsChargeable,
            WorksheetItemsFoc,
        }

        /// <summary>
        /// Holds the source record and two filter lists until Into runs, and reads nothing from the
        /// source before then. One builder can be applied to several targets, and each run reads
        /// the source's values at that moment.
        /// </summary>
        public class ZaltatoHelpdeskJobTypeCopyRecordRequest
        {
            /// <summary>
            /// The record whose values are read. It is kept as a reference, so changes made to it
            /// after CopyRecord are still seen by a later Into.
            /// </summary>
            private ZaltatoHelpdeskJobType ParentEntity { get; set; }
            private ZaltatoHelpdeskJobType TemplateSalesAccount { get; set; }
            /// <summary>
            /// When empty, there is no restriction and every Fields member is a candidate.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// When empty, no field is held back.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoHelpdeskJobTypeCopyRecordRequest(ZaltatoHelpdeskJobType entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than extending it, so WithFields(A).WithFields(B)
            /// copies only B. The required first argument means the list is never empty after this
            /// call. That argument is appended after the params array, but order does not matter
            /// because Into only tests membership, and duplicates are harmless.
            /// </summary>
            public ZaltatoHelpdeskJobTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. Exclusion outranks inclusion in Into, so
            /// ExceptFields(A) after WithFields(A, B) copies only B. ExceptFields used alone copies
            /// every field except those named.
            /// </summary>
            public ZaltatoHelpdeskJobTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the selected values onto the given record and changes nothing else on it, so
            /// its id, dates and context stay as they were. A field is copied when it is not
            /// excluded and either the include list is empty or names it. A null target throws at
            /// the first field that passes this test.
            /// </summary>
            public void Into(ZaltatoHelpdeskJobType template)
            {
                // Example: with IncludedFields empty and ExcludedFields holding only
                // DefaultBillTo, this test passes and the flag is copied, while the DefaultBillTo
                // branch below is skipped.
                if (!ExcludedFields.Contains(Fields.AutoCreateSalesOpportunity) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.AutoCreateSalesOpportunity)))
                    template.AutoCreateSalesOpportunity = ParentEntity.AutoCreateSalesOpportunity;
                if (!ExcludedFields.Contains(Fields.DefaultAllocateTo) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultAllocateTo)))
                    template.DefaultAllocateTo = ParentEntity.DefaultAllocateTo;
                if (!ExcludedFields.Contains(Fields.DefaultBillTo) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultBillTo)))
                    template.DefaultBillTo = ParentEntity.DefaultBillTo;
                if (!ExcludedFields.Contains(Fields.DefaultFaultCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultFaultCode)))
                    template.DefaultFaultCode = ParentEntity.DefaultFaultCode;
                if (!ExcludedFields.Contains(Fields.DefaultHelpdeskDescription) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultHelpdeskDescription)))
                    template.DefaultHelpdeskDescription = ParentEntity.DefaultHelpdeskDescription;
                if (!ExcludedFields.Contains(Fields.DefaultHelpdeskResolution) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultHelpdeskResolution)))
                    template.DefaultHelpdeskResolution = ParentEntity.DefaultHelpdeskResolution;
                if (!ExcludedFields.Contains(Fields.DefaultInsurerId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultInsurerId)))
                    template.DefaultInsurerId = ParentEntity.DefaultInsurerId;
                if (!ExcludedFields.Contains(Fields.DefaultOutcomeCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultOutcomeCode)))
                    template.DefaultOutcomeCode = ParentEntity.DefaultOutcomeCode;
                if (!ExcludedFields.Contains(Fields.DefaultOwnerId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultOwnerId)))
                    template.DefaultOwnerId = ParentEntity.DefaultOwnerId;
                if (!ExcludedFields.Contains(Fields.DefaultSlaProfileOverride) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultSlaProfileOverride)))
                    template.DefaultSlaProfileOverride = ParentEntity.DefaultSlaProfileOverride;
                if (!ExcludedFields.Contains(Fields.DefaultSubcontractorId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DefaultSubcontractorId)))
                    template.DefaultSubcontractorId = ParentEntity.DefaultSubcontractorId;
                // The code column is copied like any other field, so the target carries the
                // source's code unless dminvcodCode is excluded or left out of a WithFields list.
                if (!ExcludedFields.Contains(Fields.dminvcodCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.dminvcodCode)))
                    template.dminvcodCode = ParentEntity.dminvcodCode;
                if (!ExcludedFields.Contains(Fields.dminvcodDefaultPriority) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.dminvcodDefaultPriority)))
                    template.dminvcodDefaultPriority = ParentEntity.dminvcodDefaultPriority;
                if (!ExcludedFields.Contains(Fields.dminvcodDescription) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.dminvcodDescription)))
                    template.dminvcodDescription = ParentEntity.dminvcodDescription;
                if (!ExcludedFields.Contains(Fields.dminvcodExcludeFromPipeline) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.dminvcodExcludeFromPipeline)))
                    template.dminvcodExcludeFromPipeline = ParentEntity.dminvcodExcludeFromPipeline;
                if (!ExcludedFields.Contains(Fields.dminvcodNotUsed) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.dminvcodNotUsed)))
                    template.dminvcodNotUsed = ParentEntity.dminvcodNotUsed;
                if (!ExcludedFields.Contains(Fields.FixedPriceViaQuotation) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.FixedPriceViaQuotation)))
                    template.FixedPriceViaQuotation = ParentEntity.FixedPriceViaQuotation;
                // The decimal is copied without any range check, so a source value outside -99 to
                // 999 carries over unchanged.
                if (!ExcludedFields.Contains(Fields.ForcastedClosePlusDays) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ForcastedClosePlusDays)))
                    template.ForcastedClosePlusDays = ParentEntity.ForcastedClosePlusDays;
                if (!ExcludedFields.Contains(Fields.OpportunityReferralMethod) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OpportunityReferralMethod)))
                    template.OpportunityReferralMethod = ParentEntity.OpportunityReferralMethod;
                if (!ExcludedFields.Contains(Fields.OpportunitySalesStage) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OpportunitySalesStage)))
                    template.OpportunitySalesStage = ParentEntity.OpportunitySalesStage;
                if (!ExcludedFields.Contains(Fields.OpportunitySalesType) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OpportunitySalesType)))
                    template.OpportunitySalesType = ParentEntity.OpportunitySalesType;
                // Status is copied along with the rest, so a source holding 2 yields a target that
                // reads as Deleted unless RecordStatus is held back.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WorksheetItemsChargeable) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.WorksheetItemsChargeable)))
                    template.WorksheetItemsChargeable = ParentEntity.WorksheetItemsChargeable;
                if (!ExcludedFields.Contains(Fields.WorksheetItemsFoc) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.WorksheetItemsFoc)))
                    template.WorksheetItemsFoc = ParentEntity.WorksheetItemsFoc;
            }

            /// <summary>
            /// Creates the target, runs Into on it and returns the filled record.
            /// </summary>
            public ZaltatoHelpdeskJobType AsZaltatoHelpdeskJobType()
            {
                ZaltatoHelpdeskJobType template;
                // With a context, the new record comes from the context's
                // GetNewZaltatoHelpdeskJobType called with false and true. The cast means a
                // context that is not a CompanyDatabase throws InvalidCastException here. Without
                // a context, the parameterless constructor is used, so fields outside the copy
                // stay at their CLR defaults and no id is assigned.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoHelpdeskJobType(false, true);
                else
                    template = new ZaltatoHelpdeskJobType();

                // Into runs after the target is created, so copied values overwrite anything the
                // factory set for the same fields.
                Into(template);

                return template;
            }
        }

        #endregion

        #endregion
    }
}
