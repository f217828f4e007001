/*
 * Maps rows of the cview table onto a StockView entity: each mapped property carries its column
 * name, and an obsolete underscore-named twin of each property fails at compile time if used. The
 * constructor can attach a parent database context, fill default values and assign a new record
 * id, each step chosen by its own flag. RecordStatusType turns the raw short RecordStatus into an
 * enum and back. CopyRecord returns a nested builder that collects included and excluded fields,
 * then copies the chosen values either into an existing StockView (Into) or into a freshly made
 * one (AsStockView).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears here and in both GetTableName methods below; all three must stay the
    /// same string.
    /// </summary>
    [Table("cview")]
    [DebuggerDisplay("StockView [ViewCode={ViewCode}, ViewName={ViewName}]")]
    public class StockView : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base table-name lookup; it returns the same literal as the
        /// static method below, so callers without an instance can use that one instead.
        /// </summary>
        public override string GetTableName() => "cview";

        public static string GetDatabaseTableName() => "cview";

        /// <summary>
        /// Leaves every string null, with no context and no record id; AsStockView falls back to
        /// this constructor when the source record has no context.
        /// </summary>
        public StockView()
        {
        }

        #region Constructors
        /// <summary>
        /// ParentContext is assigned before either optional step runs, and the two flags are
        /// independent, so a caller can get defaults without a new id or the reverse.
        /// </summary>
        public StockView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }
        #endregion

        #region Instance Methods

        #region SetDefaultValues Methods
        /// <summary>
        /// Strings become empty rather than null, and both dates take the same Now() moment source.
        /// SystemView and DefaultView are not touched and keep the bool default of false.
        /// RecordStatus 1 is what RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.ViewCode = "";
            this.ViewName = "";
            this.Level1View = "";
            this.Level2View = "";
            this.Level3View = "";
            this.Level4View = "";
            this.Level5View = "";
            this.Level6View = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }
        #endregion

        #region SetNewRecordId Methods
        /// <summary>
        /// Overwrites whatever RecordId is already set, so calling this on a loaded record gives it
        /// a different identity.
        /// </summary>
        public void SetNewRecordId() => this.RecordId = NewId();

        #endregion
        
        /// <summary>
        /// Only binds this instance as the source; nothing is copied until Into or AsStockView is
        /// called on the returned request.
        /// </summary>
        public StockViewCopyRecordRequest CopyRecord() => new StockViewCopyRecordRequest(this);

        #endregion

        #region Delegated Properties, Columns and Fields
        /// <summary>
        ///    &lt;para&gt;ViewCode [Field Name: cv_code]&lt;/para&gt;
        /// </summary>
        [Column("cv_code")]
        [Display(Name = "View Code")]
        [OperaRequired(ErrorMessage = "View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewCode { get; set; }

        /// <summary>
        ///    &lt;para&gt;ViewCode [Field Name: cv_code]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ViewCode' instead.", true)]
        public virtual string _cv_code { get; set; }


        /// <summary>
        ///    &lt;para&gt;ViewName [Field Name: cv_name]&lt;/para&gt;
        /// </summary>
        [Column("cv_name")]
        [Display(Name = "View Name")]
        [OperaRequired(ErrorMessage = "View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewName { get; set; }

        /// <summary>
        ///    &lt;para&gt;ViewName [Field Name: cv_name]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ViewName' instead.", true)]
        public virtual string _cv_name { get; set; }


        /// <summary>
        ///    &lt;para&gt;SystemView [Field Name: cv_sysview]&lt;/para&gt;
        /// </summary>
        [Column("cv_sysview")]
        [Display(Name = "System View")]
        public virtual bool SystemView { get; set; }

        /// <summary>
        ///    &lt;para&gt;SystemView [Field Name: cv_sysview]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SystemView' instead.", true)]
        public virtual bool _cv_sysview { get; set; }


        /// <summary>
        ///    &lt;para&gt;Level1View [Field Name: cv_lvl1]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl1")]
        [Display(Name = "Level 1 View")]
        public virtual string Level1View { get; set; }

        /// <summary>
        ///    &lt;para&gt;Level1View [Field Name: cv_lvl1]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level1View' instead.", true)]
        public virtual string _cv_lvl1 { get; set; }


        /// <summary>
        /// &lt;para&gt;Level2View [Field Name: cv_lvl2]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl2")]
        [Display(Name = "Level 2 View")]
        public virtual string Level2View { get; set; }

        /// <summary>
        /// &lt;para&gt;Level2View [Field Name: cv_lvl2]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level2View' instead.", true)]
        public virtual string _cv_lvl2 { get; set; }


        /// <summary>
        /// &lt;para&gt;Level3View [Field Name: cv_lvl3]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl3")]
        [Display(Name = "Level 3 View")]
        public virtual string Level3View { get; set; }

        /// <summary>
        /// &lt;para&gt;Level3View [Field Name: cv_lvl3]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level3View' instead.", true)]
        public virtual string _cv_lvl3 { get; set; }


        /// <summary>
        /// &lt;para&gt;Level4View [Field Name: cv_lvl4]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl4")]
        [Display(Name = "Level 4 View")]
        public virtual string Level4View { get; set; }

        /// <summary>
        /// &lt;para&gt;Level4View [Field Name: cv_lvl4]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level4View' instead.", true)]
        public virtual string _cv_lvl4 { get; set; }


        /// <summary>
        /// &lt;para&gt;Level5View [Field Name: cv_lvl5]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl5")]
        [Display(Name = "Level 5 View")]
        public virtual string Level5View { get; set; }

        /// <summary>
        /// &lt;para&gt;Level5View [Field Name: cv_lvl5]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level5View' instead.", true)]
        public virtual string _cv_lvl5 { get; set; }


        /// <summary>
        /// &lt;para&gt;Level6View [Field Name: cv_lvl6]&lt;/para&gt;
        /// </summary>
        [Column("cv_lvl6")]
        [Display(Name = "Level 6 View")]
        public virtual string Level6View { get; set; }

        /// <summary>
        /// &lt;para&gt;Level6View [Field Name: cv_lvl6]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Level6View' instead.", true)]
        public virtual string _cv_lvl6 { get; set; }


        /// <summary>
        /// &lt;para&gt;DefaultView [Field Name: cv_default]&lt;/para&gt;
        /// </summary>
        [Column("cv_default")]
        [Display(Name = "Default View")]
        public virtual bool DefaultView { get; set; }

        /// <summary>
        ///    &lt;para&gt;DefaultView [Field Name: cv_default]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultView' instead.", true)]
        public virtual bool _cv_default { get; set; }


        /// <summary>
        /// &lt;para&gt;RecordCreationDate [Field Name: datecreated]&lt;/para&gt;
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// &lt;para&gt;RecordCreationDate [Field Name: datecreated]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// &lt;para&gt;RecordLastModifiedDate [Field Name: datemodified]&lt;/para&gt;
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// &lt;para&gt;RecordLastModifiedDate [Field Name: datemodified]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// &lt;para&gt;RecordStatus [Field Name: state]&lt;/para&gt;
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// &lt;para&gt;RecordStatus [Field Name: state]&lt;/para&gt;
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped keeps this out of the table, and it holds no value of its own: both accessors
        /// read or write RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // For example, RecordStatus 3 gives Transaction, while 0 or 4 match no constant
                // and give UnknownType.
                const short ACTIVE = 1, DELETED = 2, TRANSACTION = 3;
                if (RecordStatus == ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value (1 and 2); assigning Transaction or
                // UnknownType leaves RecordStatus as it was, so reading the property back can
                // return something other than what was set.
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
        #endregion

        #region Copy Record

        /// <summary>
        /// Fluent builder: WithFields and ExceptFields return the same request so calls can chain
        /// before Into or AsStockView ends the chain.
        /// </summary>
        public class StockViewCopyRecordRequest
        {
            /// <summary>
            /// Source record whose values are read during Into; set once by the constructor.
            /// </summary>
            StockView ParentEntity { get; set; }

            StockView TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction, so every field in Fields is copied unless
            /// excluded.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusion is checked first in Into, so a field listed here is skipped even if it is
            /// also included.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockViewCopyRecordRequest(StockView entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it, so a second call
            /// discards the first. The required first argument is appended after the params array,
            /// e.g. WithFields(ViewCode, ViewName) stores [ViewName, ViewCode]; order does not
            /// matter because Into only uses Contains.
            /// </summary>
            public StockViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append behaviour as WithFields, so only the fields from the latest
            /// call are excluded.
            /// </summary>
            public StockViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and the inclusion list is either empty
            /// or names it. Example: WithFields(ViewCode, ViewName).ExceptFields(ViewName) copies
            /// only ViewCode. RecordId, both dates and ParentContext are never copied, so the
            /// target keeps its own identity and timestamps. A null template throws on the first
            /// assignment.
            /// </summary>
            public void Into(StockView template)
            {
                if (!this.ExcludedFields.Contains(Fields.DefaultView) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DefaultView)))
                    template.DefaultView = this.ParentEntity.DefaultView;
                if (!this.ExcludedFields.Contains(Fields.Level1View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level1View)))
                    template.Level1View = this.ParentEntity.Level1View;
                if (!this.ExcludedFields.Contains(Fields.Level2View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level2View)))
                    template.Level2View = this.ParentEntity.Level2View;
                if (!this.ExcludedFields.Contains(Fields.Level3View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level3View)))
                    template.Level3View = this.ParentEntity.Level3View;
                if (!this.ExcludedFields.Contains(Fields.Level4View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level4View)))
                    template.Level4View = this.ParentEntity.Level4View;
                if (!this.ExcludedFields.Contains(Fields.Level5View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level5View)))
                    template.Level5View = this.ParentEntity.Level5View;
                if (!this.ExcludedFields.Contains(Fields.Level6View) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Level6View)))
                    template.Level6View = this.ParentEntity.Level6View;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SystemView) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SystemView)))
                    template.SystemView = this.ParentEntity.SystemView;
                if (!this.ExcludedFields.Contains(Fields.ViewCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ViewCode)))
                    template.ViewCode = this.ParentEntity.ViewCode;
                if (!this.ExcludedFields.Contains(Fields.ViewName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ViewName)))
                    template.ViewName = this.ParentEntity.ViewName;
            }

            /// <summary>
            /// Builds the target first, then runs Into on it, so any field left out by the include
            /// or exclude lists keeps whatever value the new record started with.
            /// </summary>
            public StockView AsStockView()
            {
                StockView template;
                // With a context the new record comes from the context's GetNewStockView; without
                // one it comes from the parameterless constructor, so strings not copied stay null
                // and no record id is assigned.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewStockView(false, true);
                else
                    template = new StockView();
                this.Into(template);
                return template;
            }

        }

        /// <summary>
        /// Names the fields Into can copy; a new copyable property needs both a member here and a
        /// matching branch in Into, or it will never be copied.
        /// </summary>
        public enum Fields
        {
            DefaultView,
            Level1View,
            Level2View,
            Level3View,
            Level4View,
            Level5View,
            Level6View,
            RecordStatus,
            SystemView,
            ViewCode,
            ViewName,
        }

        #endregion
    }
}
