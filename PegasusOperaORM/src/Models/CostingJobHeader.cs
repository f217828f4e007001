using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {

#pragma warning disable 1591

    #region class CostingJobHeader

    /// <summary>
    /// The jchead table holds one header per job number and phase, as shown in the debugger
    /// display.
    /// </summary>
    [global::System.ComponentModel.DataAnnotations.Schema.Table("jchead")]
    [global::System.Diagnostics.DebuggerDisplay("CostingJobHeader [JobNumber={JobNumber}, Phase={Phase}]")]
    public class CostingJobHeader : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Get the table name for this class
        /// </summary>
        public override string GetTableName() => GetDatabaseTableName();

        /// <summary>
        /// Get the table name for this class
        /// </summary>
        public static string GetDatabaseTableName() => "jchead";

        /// <summary>
        /// Create a Costing Job Header
        /// </summary>
        public CostingJobHeader() {}

        /// <summary>
        /// Create a Costing Job Header
        /// </summary>
        public CostingJobHeader(
            Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext,
            bool setDefaultValues,
            bool setRecordNewId)
        {
            // The context is stored before the defaults and the id are set, in case either step
            // depends on ParentContext.
            ParentContext = parentContext;

            // Defaults are applied before the id, so SetDefaultValues cannot overwrite the id,
            // because it does not touch RecordId.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Set the table defaults as per the database record definition
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings default to empty rather than null, so the columns are written as empty text.
            // Numeric, boolean and nullable date columns are left at their type defaults.
            JobNumber = "";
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
            // Now() is called twice, so the creation and modified stamps may differ slightly. Both
            // columns are marked required, which is why they are set here.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 maps to RecordStatusTypes.Active in RecordStatusType.
            RecordStatus = 1;
        }

        #region Methods

        /// <summary>
        /// Set a new record id for this table
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing id, so calling this on a loaded record gives it a new
            // identity.
            RecordId = NewId();
        }

        #region CopyRecord

        /// <summary>
        /// Fluent builder for copying fields:
        /// CopyRecord().WithFields(...).ExceptFields(...).Into(target) or .AsCostingJobHeader().
        /// The selection lists start empty, which means copy every listed field.
        /// </summary>
        public class CostingJobHeaderCopyRecordRequest
        {
            private CostingJobHeader ParentEntity { get; set; }
            private CostingJobHeader TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The entity passed in is the source read by Into. It is held by reference, so changes
            /// made to it before Into runs are what get copied.
            /// </summary>
            public CostingJobHeaderCopyRecordRequest(CostingJobHeader entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier inclusion list rather than adding to it. The required
            /// first argument guarantees the list is never empty after the call. Duplicates are
            /// harmless because membership is only tested with Contains.
            /// </summary>
            public CostingJobHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each call replaces any earlier exclusion list. Exclusions are checked before
            /// inclusions in Into.
            /// </summary>
            public CostingJobHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the selected fields from the entity this request was built from onto the
            /// given target, overwriting the target's values. Fields that are not selected keep
            /// whatever the target already held. RecordId and the navigation collections are not in
            /// the list, so they are never copied.
            /// </summary>
            public void Into(CostingJobHeader template)
            {
                // Each field follows the same rule: an excluded field is never copied, even if it
                // was also included. When no fields were included, every field not excluded is
                // copied. For example, WithFields(Cost, Revenue).ExceptFields(Cost) copies only
                // Revenue.
                if (!ExcludedFields.Contains(Fields.ActualCompletion) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ActualCompletion))) template.ActualCompletion = ParentEntity.ActualCompletion;
                if (!ExcludedFields.Contains(Fields.ActualStartDate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ActualStartDate))) template.ActualStartDate = ParentEntity.ActualStartDate;
                if (!ExcludedFields.Contains(Fields.BudgetsAgreed) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.BudgetsAgreed))) template.BudgetsAgreed = ParentEntity.BudgetsAgreed;
                if (!ExcludedFields.Contains(Fields.CommitmentValue) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CommitmentValue))) template.CommitmentValue = ParentEntity.CommitmentValue;
                if (!ExcludedFields.Contains(Fields.ContractReference) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ContractReference))) template.ContractReference = ParentEntity.ContractReference;
                if (!ExcludedFields.Contains(Fields.ContractTerms) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ContractTerms))) template.ContractTerms = ParentEntity.ContractTerms;
                if (!ExcludedFields.Contains(Fields.Cost) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Cost))) template.Cost = ParentEntity.Cost;
                if (!ExcludedFields.Contains(Fields.CostBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CostBudget))) template.CostBudget = ParentEntity.CostBudget;
                if (!ExcludedFields.Contains(Fields.CostCodeBudgets) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CostCodeBudgets))) template.CostCodeBudgets = ParentEntity.CostCodeBudgets;
                if (!ExcludedFields.Contains(Fields.CostingDepartmentCode) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CostingDepartmentCode))) template.CostingDepartmentCode = ParentEntity.CostingDepartmentCode;
                if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.CostRate))) template.CostRate = ParentEntity.CostRate;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.ExpectedCompletion) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ExpectedCompletion))) template.ExpectedCompletion = ParentEntity.ExpectedCompletion;
                if (!ExcludedFields.Contains(Fields.FromEstimate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.FromEstimate))) template.FromEstimate = ParentEntity.FromEstimate;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Key1Field))) template.Key1Field = ParentEntity.Key1Field;
                if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Key2Field))) template.Key2Field = ParentEntity.Key2Field;
                if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Key3Field))) template.Key3Field = ParentEntity.Key3Field;
                if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Key4Field))) template.Key4Field = ParentEntity.Key4Field;
                if (!ExcludedFields.Contains(Fields.LengthInDays) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.LengthInDays))) template.LengthInDays = ParentEntity.LengthInDays;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.ModelPhase) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ModelPhase))) template.ModelPhase = ParentEntity.ModelPhase;
                if (!ExcludedFields.Contains(Fields.ModelReference) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ModelReference))) template.ModelReference = ParentEntity.ModelReference;
                if (!ExcludedFields.Contains(Fields.OpenItem) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.OpenItem))) template.OpenItem = ParentEntity.OpenItem;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.ProjectLeaderReference) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.ProjectLeaderReference))) template.ProjectLeaderReference = ParentEntity.ProjectLeaderReference;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.RevCostBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RevCostBudget))) template.RevCostBudget = ParentEntity.RevCostBudget;
                if (!ExcludedFields.Contains(Fields.Revenue) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.Revenue))) template.Revenue = ParentEntity.Revenue;
                if (!ExcludedFields.Contains(Fields.RevenueBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RevenueBudget))) template.RevenueBudget = ParentEntity.RevenueBudget;
                if (!ExcludedFields.Contains(Fields.RevRevenueBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RevRevenueBudget))) template.RevRevenueBudget = ParentEntity.RevRevenueBudget;
                if (!ExcludedFields.Contains(Fields.RevWriteOffBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.RevWriteOffBudget))) template.RevWriteOffBudget = ParentEntity.RevWriteOffBudget;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.StartDate))) template.StartDate = ParentEntity.StartDate;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UplCost) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UplCost))) template.UplCost = ParentEntity.UplCost;
                if (!ExcludedFields.Contains(Fields.UplRevenue) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UplRevenue))) template.UplRevenue = ParentEntity.UplRevenue;
                if (!ExcludedFields.Contains(Fields.UplWriteOff) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UplWriteOff))) template.UplWriteOff = ParentEntity.UplWriteOff;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) template.UserLastAmendment = ParentEntity.UserLastAmendment;
                if (!ExcludedFields.Contains(Fields.WriteOff) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.WriteOff))) template.WriteOff = ParentEntity.WriteOff;
                if (!ExcludedFields.Contains(Fields.WriteOffBudget) && (IncludedFields.Count() == 0 || IncludedFields.Contains(Fields.WriteOffBudget))) template.WriteOffBudget = ParentEntity.WriteOffBudget;
            }

            public CostingJobHeader AsCostingJobHeader()
            {
                // With a context, the new header comes from the context without defaults but with
                // a fresh record id. Without a context, it is a bare instance with no defaults and
                // no id. In both cases, fields left out of the copy stay at their type defaults,
                // and strings stay null.
                var result = (ParentEntity.ParentContext != null
                    ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingJobHeader(false, true)
                    : new CostingJobHeader());

                // RecordCreationDate, RecordLastModifiedDate and RecordId are not copied, so the
                // result keeps what its construction gave it.
                Into(result);

                return result;
            }
        }

        /// <summary>
        /// Names the fields that the copy request can select. A new mapped column must be added
        /// here and in Into, or it will never be copied.
        /// </summary>
        public enum Fields
        {
            ActualCompletion,
            ActualStartDate,
            BudgetsAgreed,
            CommitmentValue,
            ContractReference,
            ContractTerms,
            Cost,
            CostBudget,
            CostCodeBudgets,
            CostingDepartmentCode,
            CostRate,
            DateCreated,
            DateLastAmendment,
            Description,
            ExpectedCompletion,
            FromEstimate,
            JobNumber,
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
            RevCostBudget,
            Revenue,
            RevenueBudget,
            RevRevenueBudget,
            RevWriteOffBudget,
            SalesAccountCode,
            StartDate,
            TimeCreated,
            TimeLastAmendment,
            UplCost,
            UplRevenue,
            UplWriteOff,
            UserCreated,
            UserLastAmendment,
            WriteOff,
            WriteOffBudget,
        }

        /// <summary>
        /// Starts a copy request with this header as the source of values.
        /// </summary>
        public CostingJobHeaderCopyRecordRequest CopyRecord()
        {
            return new CostingJobHeaderCopyRecordRequest(this);
        }

        #endregion

        #endregion

        #region Table Properties

        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_cstdoc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Job")]
        public virtual string JobNumber { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'JobNumber' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_cstdoc { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_phase")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Phase")]
        public virtual string Phase { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Phase' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_phase { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_cntract")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Contract")]
        public virtual string ContractReference { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ContractReference' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_cntract { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_account")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Account")]
        public virtual string SalesAccountCode { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'SalesAccountCode' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_account { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_leader")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Proj Leader")]
        public virtual string ProjectLeaderReference { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ProjectLeaderReference' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_leader { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_prjdept")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Department")]
        public virtual string CostingDepartmentCode { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'CostingDepartmentCode' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_prjdept { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_desc")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Description")]
        public virtual string Description { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Description' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_desc { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_custref")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Reference")]
        public virtual string Reference { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Reference' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_custref { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_terms")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Contract Terms")]
        public virtual string ContractTerms { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ContractTerms' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_terms { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.####</para>
        /// <para>EditFormat   : 4</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_rate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Cost Rate")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99","999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CostRate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'CostRate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_rate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_stdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Start Date")]
        public virtual global::System.Nullable<global::System.DateTime> StartDate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'StartDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _jh_stdate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_length")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Length in Days")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-999","9999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal LengthInDays { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'LengthInDays' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_length { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_xcmp")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Expected Completion")]
        public virtual global::System.Nullable<global::System.DateTime> ExpectedCompletion { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ExpectedCompletion' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _jh_xcmp { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_astdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Actual Start Date")]
        public virtual global::System.Nullable<global::System.DateTime> ActualStartDate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ActualStartDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _jh_astdate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_cmdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Actual Completion")]
        public virtual global::System.Nullable<global::System.DateTime> ActualCompletion { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ActualCompletion' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _jh_cmdate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: -1:Yes;0:No</para>
        /// <para>EditFormat   : 1</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ccfixed")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Cost Code Budgets")]
        public virtual bool CostCodeBudgets { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'CostCodeBudgets' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual bool _jh_ccfixed { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: -1:Yes;0:No</para>
        /// <para>EditFormat   : 1</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_opntype")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Open Item")]
        public virtual bool OpenItem { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'OpenItem' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual bool _jh_opntype { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: -1:Yes;0:No</para>
        /// <para>EditFormat   : 1</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_budfix")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Budgets Agreed")]
        public virtual bool BudgetsAgreed { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'BudgetsAgreed' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual bool _jh_budfix { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttcstbg")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Cost Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CostBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'CostBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttcstbg { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttcstrv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Rev. Cost Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal RevCostBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RevCostBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttcstrv { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttcst")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Cost")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal Cost { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Cost' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttcst { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttcstup")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Upl. Cost")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal UplCost { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'UplCost' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttcstup { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttwofbg")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Write Off Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal WriteOffBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'WriteOffBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttwofbg { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttwofrv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Rev.Write Off Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal RevWriteOffBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RevWriteOffBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttwofrv { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttwof")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Write Off")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal WriteOff { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'WriteOff' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttwof { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttwofup")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Upl. Write Off")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal UplWriteOff { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'UplWriteOff' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttwofup { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttrevbg")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Revenue Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-999999999999","9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal RevenueBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RevenueBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttrevbg { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttrevrv")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Rev. Revenue Budget")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-999999999999","9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal RevRevenueBudget { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RevRevenueBudget' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttrevrv { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttrev")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Revenue")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-999999999999","9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal Revenue { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Revenue' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttrev { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_ttrevup")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Upl. Revenue")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-999999999999","9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal UplRevenue { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'UplRevenue' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_ttrevup { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: -1:Yes;0:No</para>
        /// <para>EditFormat   : 1</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_prevest")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="From Estimate")]
        public virtual bool FromEstimate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'FromEstimate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual bool _jh_prevest { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_prevref")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Model Reference")]
        public virtual string ModelReference { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ModelReference' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_prevref { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_prevphs")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Model Phase")]
        public virtual string ModelPhase { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'ModelPhase' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_prevphs { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: 0.##</para>
        /// <para>EditFormat   : 2</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_comitval")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Commitment Value")]
        [global::System.ComponentModel.DataAnnotations.Range(typeof(decimal),"-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal CommitmentValue { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'CommitmentValue' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual decimal _jh_comitval { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_key1")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Key 1 Field")]
        public virtual string Key1Field { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Key1Field' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_key1 { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_key2")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Key 2 Field")]
        public virtual string Key2Field { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Key2Field' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_key2 { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_key3")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Key 3 Field")]
        public virtual string Key3Field { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Key3Field' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_key3 { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("jh_key4")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Key 4 Field")]
        public virtual string Key4Field { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Key4Field' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _jh_key4 { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Memo")]
        public virtual string Memo { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'Memo' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _sq_memo { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: dd MMM yy</para>
        /// <para>EditFormat   : D</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Date Created")]
        public virtual global::System.Nullable<global::System.DateTime> DateCreated { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'DateCreated' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _sq_crdate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Time Created")]
        public virtual string TimeCreated { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'TimeCreated' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _sq_crtime { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: dd MMM yy</para>
        /// <para>EditFormat   : D</para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Date Last Amendment")]
        public virtual global::System.Nullable<global::System.DateTime> DateLastAmendment { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'DateLastAmendment' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.Nullable<global::System.DateTime> _sq_amdate { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="User Created")]
        public virtual string UserCreated { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'UserCreated' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _sq_cruser { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _sq_amtime { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="User Last Amendment")]
        public virtual string UserLastAmendment { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'UserLastAmendment' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual string _sq_amuser { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Date created")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage="Date created must be specified", DataType=Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.DateTime _datecreated { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="Date modified")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage="Date modified must be specified", DataType=Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual global::System.DateTime _datemodified { get; set; }


        /// <summary>Table Column Details
        /// <para>DisplayFormat: </para>
        /// <para>EditFormat   : </para>
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [global::System.ComponentModel.DataAnnotations.Display(Name="State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage="State must be specified", DataType=Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>Exists for entity retro-compatibility. Please use the new macth property name instead.
        /// </summary>
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public virtual short _state { get; set; }

        /// <summary>
        /// One-To-Many relation to the 'CostingJobDetail' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Collection of Job Details")]
        public virtual global::System.Collections.Generic.ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CostingJobDetail> CostingJobDetails { get; set; }

        /// <summary>
        /// One-To-Many relation to the 'CostingWorkInProgress' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Collection of Work in Progress")]
        public virtual global::System.Collections.Generic.ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        /// <summary>
        /// One-To-Many relation to the 'PurchasePirLinesDetails' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Collection of PIR Lines Details")]
        public virtual global::System.Collections.Generic.ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        /// <summary>
        /// One-To-One relation to the 'SalesAccount' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Accounts (SL)")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.SalesAccount SalesAccount { get; set; }

        /// <summary>
        /// One-To-One relation to the 'CostingDepartment' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Department")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.CostingDepartment CostingDepartment { get; set; }

        /// <summary>
        /// One-To-One relation to the 'CostingContract' class
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Display(Name="Contract")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.CostingContract Contract { get; set; }

        /// <summary>
        /// Enumeration RecordStatusType property
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [DelegateDecompiler.ComputedAttribute()]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
            // The getter maps the stored short to the enum: 1 is Active, 2 is Deleted, 3 is
            // Transaction, and any other value, including 0 or a negative, reads back as
            // UnknownType rather than throwing.
            get {
                const short __Active = 1;
                const short __Deleted = 2;
                const short __Transaction = 3;

                if (RecordStatus == __Active)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == __Deleted)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == __Transaction)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
            // UnknownType matches no case, so RecordStatus keeps its previous value. A round trip
            // through this property is therefore lossless only for Active and Deleted.
            set {
                switch (value) {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active: RecordStatus = 1; break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }
        #endregion
    }
    #endregion
#pragma warning restore 1591
}
