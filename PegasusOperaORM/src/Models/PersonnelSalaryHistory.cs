#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using DelegateDecompiler;

    /// <summary>
    /// The table name appears here and again in GetTableName and GetDatabaseTableName, so all three
    /// strings must be changed together or the mapping and the helpers will name different tables.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("hsltrn")]
    public class PersonnelSalaryHistory : CoreModelClass
    {
        #region Constructors
        /// <summary>
        /// Instance override of the base method, returning the same name as the static
        /// GetDatabaseTableName so callers with or without an instance get one answer.
        /// </summary>
        public override string GetTableName()
        {
            return "hsltrn";
        }

        /// <summary>
        /// Static, so the table name can be read without creating an entity.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "hsltrn";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings null, nullable dates null, decimals 0
        /// and RecordStatus 0, which RecordStatusType reports as UnknownType. It neither assigns
        /// ParentContext nor calls either initialiser.
        /// </summary>
        public PersonnelSalaryHistory() : base()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either initialiser runs. Defaults are applied before
        /// the id, and each step is skipped when its flag is false, so (ctx, false, false) only
        /// attaches the context.
        /// </summary>
        public PersonnelSalaryHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues)
            {
                SetDefaultValues();
            }
            if (setRecordNewId)
            {
                SetNewRecordId();
            }
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Text columns become empty strings rather than null. DateEffective, NextReviewDate,
        /// CreationDate and AmendmentDate stay null, and OldSalary and Salary stay 0. RecordStatus
        /// 1 is what the RecordStatusType getter reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.EmployeeReference = "";
            this.PayrollGroupCode = "";
            this.ReasonCodeText = "";
            this.Memo = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            // The unique id and both record dates come from base-class helpers, so a defaulted
            // record already carries values for the three OperaRequired date and status columns.
            this.PwxUniqueId = GetPwxGuid();
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Only RecordId is set, using the base NewId helper; no other field is touched, so this
        /// can be called with or without SetDefaultValues.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
            return;
        }

        /// <summary>
        /// Nothing is copied yet: the returned request only holds this instance as its source until
        /// Into or AsPersonnelSalaryHistory is called on it.
        /// </summary>
        public PersonnelSalaryHistoryCopyRecordRequest CopyRecord()
        {
            return new PersonnelSalaryHistoryCopyRecordRequest(this);
        }
        #endregion

        #region Original Properties
        // Original Property Name : hl_ref
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        // Original Property Name : hl_ref
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _hl_ref { get; set; }


        // Original Property Name : hl_group
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_group")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }

        // Original Property Name : hl_group
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _hl_group { get; set; }


        // Original Property Name : hl_fdate
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_fdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Effective")]
        public virtual DateTime? DateEffective { get; set; }

        // Original Property Name : hl_fdate
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'DateEffective' instead.", true)]
        public virtual DateTime? _hl_fdate { get; set; }


        // Original Property Name : hl_oldsal
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_oldsal")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Old Salary")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OldSalary { get; set; }

        // Original Property Name : hl_oldsal
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'OldSalary' instead.", true)]
        public virtual decimal _hl_oldsal { get; set; }


        // Original Property Name : hl_salary
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_salary")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Salary")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Salary { get; set; }

        // Original Property Name : hl_salary
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Salary' instead.", true)]
        public virtual decimal _hl_salary { get; set; }


        // Original Property Name : hl_reason
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_reason")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reason Code Text")]
        public virtual string ReasonCodeText { get; set; }

        // Original Property Name : hl_reason
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ReasonCodeText' instead.", true)]
        public virtual string _hl_reason { get; set; }


        // Original Property Name : hl_memo
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        // Original Property Name : hl_memo
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _hl_memo { get; set; }


        // Original Property Name : hl_review
        [System.ComponentModel.DataAnnotations.Schema.Column("hl_review")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Next Review Date")]
        public virtual DateTime? NextReviewDate { get; set; }

        // Original Property Name : hl_review
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'NextReviewDate' instead.", true)]
        public virtual DateTime? _hl_review { get; set; }


        // Original Property Name : sq_crdate
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        // Original Property Name : sq_crdate
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        // Original Property Name : sq_crtime
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        // Original Property Name : sq_crtime
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }


        // Original Property Name : sq_cruser
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        // Original Property Name : sq_cruser
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }


        // Original Property Name : sq_amdate
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        // Original Property Name : sq_amdate
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        // Original Property Name : sq_amtime
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        // Original Property Name : sq_amtime
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }


        // Original Property Name : sq_amuser
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        // Original Property Name : sq_amuser
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }


        // Original Property Name : pwxid
        [System.ComponentModel.DataAnnotations.Schema.Column("pwxid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        // Original Property Name : pwxid
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid { get; set; }


        // Original Property Name : datecreated
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        // Original Property Name : datecreated
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        // Original Property Name : datemodified
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        // Original Property Name : datemodified
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        // Original Property Name : state
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        // Original Property Name : state
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        #endregion

        #region Code First Navigation Properties
        // this property holds a reference to the related PayrollOption
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }

        // this property holds a reference to the related PayrollEmployee
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        #endregion

        #region Lookup Properties

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Each code is held in a short local so the comparison stays short-to-short. 1, 2
                // and 3 map to Active, Deleted and Transaction.
                short actualValue = 1;
                if (RecordStatus == actualValue) return RecordStatusTypes.Active;

                actualValue = 2;
                if (RecordStatus == actualValue) return RecordStatusTypes.Deleted;

                actualValue = 3;
                if (RecordStatus == actualValue) return RecordStatusTypes.Transaction;

                // Any other stored value falls through to here, for example 0 on a record built
                // with the parameterless constructor, or 4.
                return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written. Assigning Transaction or UnknownType matches no
            // case, so RecordStatus keeps whatever value it had before.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active :
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted :
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

        #region CopyRecord

        /// <summary>
        /// Fluent request returned by CopyRecord. It holds the source entity and two field filters,
        /// and applies them when Into or AsPersonnelSalaryHistory runs.
        /// </summary>
        public class PersonnelSalaryHistoryCopyRecordRequest
        {
            #region Class Properties

            /// <summary>
            /// Source entity whose values are read during a copy; set once by the constructor.
            /// </summary>
            private PersonnelSalaryHistory ParentEntity { get; set; }

            private PersonnelSalaryHistory TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field in Fields is eligible, so a request with no
            /// WithFields call copies everything not excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusions are checked first in Into, so a field present in both lists is not
            /// copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region Constructors

            /// <summary>
            /// Only the source is stored; both filter lists start empty, which selects every field.
            /// </summary>
            public PersonnelSalaryHistoryCopyRecordRequest(PersonnelSalaryHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument means the list is never left empty, so once this is called only the named
            /// fields are copied. For example, WithFields(Salary, OldSalary) gives [OldSalary,
            /// Salary].
            /// </summary>
            public PersonnelSalaryHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. ExceptFields(Memo) followed by
            /// ExceptFields(Salary) leaves only Salary excluded.
            /// </summary>
            public PersonnelSalaryHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Overwrites the chosen properties of the given instance in place. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the navigation properties have no
            /// Fields member, so the target always keeps its own values for them. Example:
            /// WithFields(Salary, Memo).ExceptFields(Memo) copies only Salary.
            /// </summary>
            public void Into(PersonnelSalaryHistory template)
            {
                #region CopyRecordFields
                // Every block repeats the same test: not excluded, and either no include list or
                // listed in it. The blocks are independent of each other, so their order does not
                // change the result.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;

                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;

                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                if (!ExcludedFields.Contains(Fields.DateEffective) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateEffective)))
                    template.DateEffective = ParentEntity.DateEffective;

                // EmployeeReference is copied as a plain value; the Employee navigation property
                // on the target is left as it was.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference)))
                    template.EmployeeReference = ParentEntity.EmployeeReference;

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(Fields.NextReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextReviewDate)))
                    template.NextReviewDate = ParentEntity.NextReviewDate;

                if (!ExcludedFields.Contains(Fields.OldSalary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldSalary)))
                    template.OldSalary = ParentEntity.OldSalary;

                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                // Copying the unique id as well gives the target the same PwxUniqueId as the
                // source unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;

                if (!ExcludedFields.Contains(Fields.ReasonCodeText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCodeText)))
                    template.ReasonCodeText = ParentEntity.ReasonCodeText;

                // Copies the raw short, so a status of 3 or any unknown code reaches the target
                // unchanged, which the RecordStatusType setter could not do.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Salary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Salary)))
                    template.Salary = ParentEntity.Salary;

                #endregion
            }

            /// <summary>
            /// Builds the target and then fills it through Into. Any field not selected keeps the
            /// value the new instance started with.
            /// </summary>
            public PersonnelSalaryHistory AsPersonnelSalaryHistory()
            {
                // When the source has a context, that context is cast to CompanyDatabase, and the
                // cast throws if it is some other type. The new record comes from the context's
                // factory. Without a context, the parameterless constructor gives a record with no
                // defaults, no id and no context.
                PersonnelSalaryHistory result =
                    (ParentEntity.ParentContext != null) ?
                    ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelSalaryHistory(false, true) :
                     new PersonnelSalaryHistory();

                // Applies the same include and exclude filters as a direct call to Into, so one
                // request can fill both new and existing records.
                Into(result);
                return result;
            }

            #endregion
        }

        /// <summary>
        /// Lists the properties a copy request can select. A new persisted property needs both a
        /// member here and a matching block in Into, or copies will skip it.
        /// </summary>
        public enum Fields
        {
            #region CopyRecordEnumFields

            /// <summary>
            /// Members are matched only by value inside the filter lists, so their order here does
            /// not affect copying.
            /// </summary>
            AmendmentDate,

            AmendmentTime,

            AmendmentUser,

            CreationDate,

            CreationTime,

            CreationUser,

            DateEffective,

            /// <summary>
            /// EmployeeReference is OperaRequired, so excluding it when copying into a fresh record
            /// from AsPersonnelSalaryHistory leaves the target without the value that rule asks
            /// for.
            /// </summary>
            EmployeeReference,

            Memo,

            NextReviewDate,

            OldSalary,

            PayrollGroupCode,

            PwxUniqueId,

            ReasonCodeText,

            /// <summary>
            /// RecordStatus refers to the raw short column, not to the computed RecordStatusType,
            /// which has no member here.
            /// </summary>
            RecordStatus,

            Salary,

            #endregion
        }

        #endregion
    }
}
#pragma warning restore 1591
