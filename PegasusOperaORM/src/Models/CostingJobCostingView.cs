using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using System.Linq;

using System.ComponentModel.DataAnnotations;       //Needed for declarations in  [Required], [Display() Etc
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// Table 'jview'
    /// </summary>
    [Table("jview")]
    [DebuggerDisplay("CostingJobCostingView [ViewCode={ViewCode}, ViewName={ViewName}]")]
    public class CostingJobCostingView : CoreModelClass
    {
        /// <summary>
        /// Get Database Table Name
        /// This is added to all entities to allow the User Defined Fields to be saved to the database
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // This must stay equal to the [Table] name on the class, so that user defined fields
            // are saved against the same table the entity maps to.
            return "jview";
        }

        /// <summary>
        /// Get Database Table Name
        /// This is added to all entities to allow the User Defined Fields to be saved to the database
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers with no instance; keep both returning the
            // same name as the [Table] attribute.
            return "jview";
        }

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public CostingJobCostingView()
		{
		}

        /// <summary>
        /// New Constructor
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public CostingJobCostingView(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first, so that AsCostingJobCostingView on this record can
            // later build its copy through the same context.
            this.ParentContext = parentContext;
            // Defaults are applied before the id, and SetDefaultValues never touches RecordId, so
            // both flags can be combined in either state.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Default values - called from constructor
        /// </summary>
        public void SetDefaultValues()
        {
			// Text columns start as empty strings rather than null, so a new view has no null text
			// values even when only some fields are filled in.
			this.ViewCode = "";//Alpha
			this.ViewName = "";//Alpha
			this.Level1View = "";//Alpha
			this.Level2View = "";//Alpha
			this.Level3View = "";//Alpha
			this.Level4View = "";//Alpha
			this.Level5View = "";//Alpha
			this.Level6View = "";//Alpha
            // Each date comes from its own Now() call, so creation and modification dates can
            // differ by the time between the two calls.
            this.RecordCreationDate = this.Now();//Date
			this.RecordLastModifiedDate = this.Now();//Date
			// 1 is the value the RecordStatusType getter reads as Active, so a defaulted record
			// starts active.
			this.RecordStatus = (short)1;//SmallIntegerDataType-is Not Null, So set default
        }

        /// <summary>
        /// Set the Record Id
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Copy Record
        /// Parameters are passed by declaring the new object and executing the method in one go
        /// eg viewEntity.CopyRecord().Into(otherViewEntity);
        /// </summary>
        public CostingJobCostingViewCopyRecordRequest CopyRecord()
        {
            return new CostingJobCostingViewCopyRecordRequest(this);
        }

        /// <summary>
        /// ViewCode
        /// Alpha
        /// </summary>
        [Column("jv_code")]
        [Display(Name = "View Code")]
        [OperaRequired(ErrorMessage = "View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewCode { get; set; } //Alpha

        /// <summary>
        /// _jv_code
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ViewCode' instead.", true)]
        public virtual string _jv_code { get; set; } //Alpha

        /// <summary>
        /// ViewName
        /// Alpha
        /// </summary>
        [Column("jv_name")]
        [Display(Name = "View Name")]
        [OperaRequired(ErrorMessage = "View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewName { get; set; } //Alpha

        /// <summary>
        /// _jv_name
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ViewName' instead.", true)]
        public virtual string _jv_name { get; set; } //Alpha

        /// <summary>
        /// SystemView
        /// Bit
        /// </summary>
        [Column("jv_sysview")]
        [Display(Name = "System View")]
        public virtual bool SystemView { get; set; } //Bit

        /// <summary>
        /// _jv_sysview
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SystemView' instead.", true)]
        public virtual bool _jv_sysview { get; set; } //Bit

        /// <summary>
        /// Level1View
        /// Alpha
        /// </summary>
        [Column("jv_lvl1")]
        [Display(Name = "Level 1 View")]
        public virtual string Level1View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl1
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level1View' instead.", true)]
        public virtual string _jv_lvl1 { get; set; } //Alpha

        /// <summary>
        /// Level2View
        /// Alpha
        /// </summary>
        [Column("jv_lvl2")]
        [Display(Name = "Level 2 View")]
        public virtual string Level2View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl2
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level2View' instead.", true)]
        public virtual string _jv_lvl2 { get; set; } //Alpha

        /// <summary>
        /// Level3View
        /// Alpha
        /// </summary>
        [Column("jv_lvl3")]
        [Display(Name = "Level 3 View")]
        public virtual string Level3View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl3
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level3View' instead.", true)]
        public virtual string _jv_lvl3 { get; set; } //Alpha

        /// <summary>
        /// Level4View
        /// Alpha
        /// </summary>
        [Column("jv_lvl4")]
        [Display(Name = "Level 4 View")]
        public virtual string Level4View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl4
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level4View' instead.", true)]
        public virtual string _jv_lvl4 { get; set; } //Alpha

        /// <summary>
        /// Level5View
        /// Alpha
        /// </summary>
        [Column("jv_lvl5")]
        [Display(Name = "Level 5 View")]
        public virtual string Level5View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl5
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level5View' instead.", true)]
        public virtual string _jv_lvl5 { get; set; } //Alpha

        /// <summary>
        /// Level6View
        /// Alpha
        /// </summary>
        [Column("jv_lvl6")]
        [Display(Name = "Level 6 View")]
        public virtual string Level6View { get; set; } //Alpha

        /// <summary>
        /// _jv_lvl6
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level6View' instead.", true)]
        public virtual string _jv_lvl6 { get; set; } //Alpha

        /// <summary>
        /// DefaultView
        /// Bit
        /// </summary>
        [Column("jv_default")]
        [Display(Name = "Default View")]
        public virtual bool DefaultView { get; set; } //Bit

        /// <summary>
        /// _jv_default
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultView' instead.", true)]
        public virtual bool _jv_default { get; set; } //Bit

        /// <summary>
        /// RecordCreationDate
        /// Date
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } //Date

        /// <summary>
        /// _datecreated
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; } //Date

        /// <summary>
        /// RecordLastModifiedDate
        /// Date
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } //Date

        /// <summary>
        /// _datemodified
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; } //Date

        /// <summary>
        /// RecordStatus
        /// SmallIntegerDataType-is Not Null, So set default
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; } //SmallIntegerDataType-is Not Null, So set default

        /// <summary>
        /// _state
        /// This property is added to make the original field name available to Linq Queries
        /// the normal property is then marked ad Mapped
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; } //SmallIntegerDataType-is Not Null, So set default

        /// <summary>
        /// Status Type
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Mapping: 1 is Active, 2 is Deleted, 3 is Transaction. Any other stored value,
                // such as 0 or 4, gives UnknownType rather than an error.
                short value = this.RecordStatus;

                short _rstatus_active = 1;
                short _rstatus_deleted = 2;
                short _rstatus_transaction = 3;

                if (value == _rstatus_active)
                    return RecordStatusTypes.Active;

                else if (value == _rstatus_deleted)
                    return RecordStatusTypes.Deleted;

                else if (this.RecordStatus == _rstatus_transaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written here. Assigning Transaction or
                // UnknownType leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// CostingJobCostingViewCopyRecordRequest
        /// </summary>
        public class CostingJobCostingViewCopyRecordRequest
        {
            private CostingJobCostingView ParentEntity { get; set; }

            /// <summary>
            /// TemplateSalesAccount
            /// </summary>
            CostingJobCostingView TemplateSalesAccount { get; set; }

            /// <summary>
            /// IncludedFields
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// ExcludedFields
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// CostingJobCostingViewCopyRecordRequest
            /// </summary>
            public CostingJobCostingViewCopyRecordRequest(CostingJobCostingView entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Limit Copied Fields To - remaining fields will retain their default settings
            /// </summary>
            public CostingJobCostingViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier include list instead of adding to it. The first
                // field is appended after the params ones, and duplicates are harmless because the
                // list is only used with Contains.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// All fields copied except these - excluded fields retain their default settings
            /// </summary>
            public CostingJobCostingViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier exclude list. Exclusion is checked before
                // inclusion in Into, so a field named in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Into
            /// </summary>
            public void Into(CostingJobCostingView template)
            {
                // Rule for every field below: it is copied unless it is excluded, and then only if
                // the include list is empty or names it. For example, WithFields(Level1View,
                // Level2View).ExceptFields(Level2View) copies Level1View only. RecordId and both
                // dates are never copied, so the target keeps its own id and timestamps.
                if (!ExcludedFields.Contains(Fields.DefaultView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultView)))
                    template.DefaultView = ParentEntity.DefaultView;

                if (!ExcludedFields.Contains(Fields.Level1View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level1View)))
                    template.Level1View = ParentEntity.Level1View;

                if (!ExcludedFields.Contains(Fields.Level2View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level2View)))
                    template.Level2View = ParentEntity.Level2View;

                if (!ExcludedFields.Contains(Fields.Level3View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level3View)))
                    template.Level3View = ParentEntity.Level3View;

                if (!ExcludedFields.Contains(Fields.Level4View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level4View)))
                    template.Level4View = ParentEntity.Level4View;

                if (!ExcludedFields.Contains(Fields.Level5View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level5View)))
                    template.Level5View = ParentEntity.Level5View;

                if (!ExcludedFields.Contains(Fields.Level6View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level6View)))
                    template.Level6View = ParentEntity.Level6View;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SystemView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemView)))
                    template.SystemView = ParentEntity.SystemView;

                if (!ExcludedFields.Contains(Fields.ViewCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewCode)))
                    template.ViewCode = ParentEntity.ViewCode;

                if (!ExcludedFields.Contains(Fields.ViewName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewName)))
                    template.ViewName = ParentEntity.ViewName;

            }

            /// <summary>
            /// As CostingJobCostingView
            /// </summary>
            public CostingJobCostingView AsCostingJobCostingView()
            {
                // With a context, the copy comes from the context factory. Without one, the empty
                // constructor is used, so no defaults are set and no id is assigned before the
                // copied fields are applied.
                var template = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingJobCostingView(false, true) : new CostingJobCostingView();
                // Fields left out of the copy keep whatever the new record was given, which is why
                // unselected fields "retain their default settings".
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Fields
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The numbers are explicit, so inserting a member in alphabetical order must not
            /// renumber the others if any caller stores or compares these values.
            /// </summary>
            DefaultView = 0,
            Level1View = 1,
            Level2View = 2,
            Level3View = 3,
            Level4View = 4,
            Level5View = 5,
            Level6View = 6,
            RecordStatus = 7,
            SystemView = 8,
            ViewCode = 9,
            ViewName = 10,
        }
    }
}
