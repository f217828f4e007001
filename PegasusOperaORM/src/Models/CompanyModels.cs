/*
 * Maps three tables (dmservper, dmservtype and dmsession) to entity classes that all follow one
 * pattern built on CoreModelClass. Each class can be created bare, or through a constructor that
 * stores a CompanyDatabase context and can also fill defaults and a fresh RecordId. Each class
 * offers a copy builder, reached through CopyRecord, that collects included and excluded members
 * of its Fields enum. The builder then writes the chosen values onto another instance, or onto a
 * new one obtained from the context. Mapped properties carry validation attributes, each has an
 * obsolete unmapped alias, and RecordStatusType translates the numeric state column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region dmser service period Entity Class
    /// <summary>
    /// Binds the entity to the dmservper table; GetTableName and GetDatabaseTableName return the
    /// same name, so all three must change together.
    /// </summary>
    [Table(@"dmservper")]
    public class ZaltatoServicePeriod : CoreModelClass
    {
        /// <summary>
        /// Used to programatically determine the model table name and bind derived class to table
        /// </summary>
        /// <returns>The typical table name of implementing class.</returns>
        public override string GetTableName() { return "dmservper"; }


        /// <summary>
        /// New static method to fetch class table name 
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static, so the table name can be read without an instance; it must stay equal to the
            // Table attribute and the GetTableName override.
            return "dmservper";
        }
        #region "Auto-generated methods"
        /// <summary>
        /// Constructor
        /// </summary>
        public ZaltatoServicePeriod() { }
        /// <summary>
        /// Constructor with default parent context, default values flag, and new record id flag
        /// </summary>
        /// <param name="parentContext">The parent data context.</param>
        /// <param name="setDefaultValues">Set new instance property default values within the constructor.</param>
        /// <param name="setRecordNewId">Set new instance record Id within the constructor.</param>
        public ZaltatoServicePeriod(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // The context is stored before defaults or the id are set, so either step already sees
            // ParentContext if it reads it.
            this.ParentContext = parentContext;

            // The two flags are independent; passing false for both gives an instance with only
            // ParentContext set.
            if (setDefaultValues == true)
                SetDefaultValues();

            // Neither step writes what the other sets, so with both flags the instance ends with
            // its defaults and a new RecordId.
            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Set new instance default values
        /// </summary>
        public void SetDefaultValues()
        {
            // The servperid column gets its value here from JxNewId, not from SetNewRecordId, so
            // an instance built with setDefaultValues false keeps dmservperItem at 0.
            dmservperItem = JxNewId();
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1 reads back as RecordStatusTypes.Active through RecordStatusType; the start
            // and end dates stay null and the decimal columns stay 0.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set new instance record Id value
        /// </summary>
        public void SetNewRecordId()
        {
            // Writes the base-class RecordId, which is separate from dmservperItem; only
            // SetDefaultValues fills that column.
            base.RecordId = NewId();
        }
        /// <summary>
        /// Fluent builder returned by CopyRecord. It keeps the source entity and two field lists
        /// between calls; WithFields and ExceptFields only record choices, and nothing is copied
        /// until Into or AsZaltatoServicePeriod runs.
        /// </summary>
        public class ZaltatoServicePeriodCopyRecordRequest
        {
            private ZaltatoServicePeriod ParentEntity { get; set; }
            private ZaltatoServicePeriod TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every member of Fields is eligible for copying.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Into checks exclusions first, so a field listed here is skipped even when it is also
            /// included.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServicePeriodCopyRecordRequest(ZaltatoServicePeriod entity)
            {
                ParentEntity = entity;
            }

            public ZaltatoServicePeriodCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The required first argument means the list never ends up empty, and it is
                // appended after the params array. A second call replaces the earlier list rather
                // than adding to it: WithFields(FreeHours) followed by WithFields(PeriodNo) leaves
                // only PeriodNo.
                IncludedFields = fields.ToList(); IncludedFields.Add(field);
                return this;
            }

            public ZaltatoServicePeriodCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces the list in the same way as WithFields, so only the fields from the
                // last call stay excluded.
                ExcludedFields = fields.ToList(); ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copies from the source entity onto the given instance one field at a time. RecordId
            /// and the creation and modified dates are not in Fields, so the target always keeps
            /// its own values for them.
            /// </summary>
            public void Into(ZaltatoServicePeriod template)
            {
                // Each line applies the same rule: copy when the field is not excluded and either
                // no include list was given or the field is in it. Example: WithFields(FreeHours,
                // FreeHoursUsed).ExceptFields(FreeHoursUsed) copies only FreeHours, while
                // ExceptFields(PeriodNo) alone copies the other nine fields.
                if (!ExcludedFields.Contains(Fields.dmservperContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservperContractId))) template.dmservperContractId = ParentEntity.dmservperContractId;
                if (!ExcludedFields.Contains(Fields.dmservperEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservperEndDate))) template.dmservperEndDate = ParentEntity.dmservperEndDate;
                // dmservperItem is copied by default, so a copy shares the source's servperid
                // unless this field is excluded or left out of an include list.
                if (!ExcludedFields.Contains(Fields.dmservperItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservperItem))) template.dmservperItem = ParentEntity.dmservperItem;
                if (!ExcludedFields.Contains(Fields.dmservperStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservperStartDate))) template.dmservperStartDate = ParentEntity.dmservperStartDate;
                if (!ExcludedFields.Contains(Fields.FreeCallouts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeCallouts))) template.FreeCallouts = ParentEntity.FreeCallouts;
                if (!ExcludedFields.Contains(Fields.FreeCallsUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeCallsUsed))) template.FreeCallsUsed = ParentEntity.FreeCallsUsed;
                if (!ExcludedFields.Contains(Fields.FreeHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeHours))) template.FreeHours = ParentEntity.FreeHours;
                if (!ExcludedFields.Contains(Fields.FreeHoursUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeHoursUsed))) template.FreeHoursUsed = ParentEntity.FreeHoursUsed;
                if (!ExcludedFields.Contains(Fields.PeriodNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNo))) template.PeriodNo = ParentEntity.PeriodNo;
                // The raw short is copied, so a source in state 2 gives a copy that also reads as
                // Deleted unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Builds a fresh instance and fills it through Into, using whatever include and
            /// exclude lists are set at that moment.
            /// </summary>
            public ZaltatoServicePeriod AsZaltatoServicePeriod()
            {
                // With a context, the new instance comes from the context's
                // GetNewZaltatoServicePeriod with arguments false and true. Without one, the
                // parameterless constructor is used, which sets nothing itself, and the copy has
                // no ParentContext.
                var newTemplate = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServicePeriod(false, true) : new ZaltatoServicePeriod();
                Into(newTemplate);
                return newTemplate;
            }
        }

        /// <summary>
        /// Members the copy builder can copy. Each name matches a property, and a value added here
        /// is never copied unless Into also gets a line for it.
        /// </summary>
        public enum Fields
        {
            dmservperContractId,
            dmservperEndDate,
            dmservperItem,
            dmservperStartDate,
            FreeCallouts,
            FreeCallsUsed,
            FreeHours,
            FreeHoursUsed,
            PeriodNo,
            RecordStatus,
        }
        /// <seealso cref="Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase.GetNewZaltatoServicePeriod"/>
        public ZaltatoServicePeriodCopyRecordRequest CopyRecord()
        {
            // Each call returns a new builder with empty lists, so choices made for one copy do
            // not carry over to the next.
            return new ZaltatoServicePeriodCopyRecordRequest(this);
        }
        #endregion
        #region "Columns matching fields in database"

        /// <summary>
        /// Filled by SetDefaultValues and distinct from the base RecordId; the copy builder carries
        /// it over by default.
        /// </summary>
        [Column("servperid"), Display(Name = "servperid")]
        public virtual int dmservperItem { get; set; }

        /// <summary>
        /// The obsolete flag set to true makes any use a compile error, and NotMapped keeps the
        /// property out of the table mapping; every underscore alias below works the same way.
        /// </summary>
        [NotMapped(), Obsolete("Use property 'dmservperItem' instead.", true)]
        public virtual int _servperid { get; set; }
        /// <summary>
        /// Range is enforced by validators that read DataAnnotations, not on assignment, so a value
        /// such as 1000 can be set and is only reported when the entity is validated.
        /// </summary>
        [Column("periodno"), Display(Name = "Period No"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodNo { get; set; }

        [NotMapped(), Obsolete("Use property 'PeriodNo' instead.", true)]
        public virtual decimal _periodno { get; set; }
        /// <summary>
        /// Nullable, so the start and end dates may stay empty; SetDefaultValues does not fill
        /// them.
        /// </summary>
        [Column("startdate"), Display(Name = "Start Date")]
        public virtual DateTime? dmservperStartDate { get; set; }

        [NotMapped(), Obsolete("Use property 'dmservperStartDate' instead.", true)]
        public virtual DateTime? _startdate { get; set; }
        [Column("enddate"), Display(Name = "End Date")]
        public virtual DateTime? dmservperEndDate { get; set; }

        [NotMapped(), Obsolete("Use property 'dmservperEndDate' instead.", true)]
        public virtual DateTime? _enddate { get; set; }
        /// <summary>
        /// FreeHours, FreeHoursUsed and FreeCallsUsed allow -999 to 9999, while PeriodNo and
        /// FreeCallouts allow only -99 to 999.
        /// </summary>
        [Column("freehours"), Display(Name = "Free Hours"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeHours { get; set; }

        [NotMapped(), Obsolete("Use property 'FreeHours' instead.", true)]
        public virtual decimal _freehours { get; set; }
        [Column("freecalls"), Display(Name = "Free Callouts"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeCallouts { get; set; }

        [NotMapped(), Obsolete("Use property 'FreeCallouts' instead.", true)]
        public virtual decimal _freecalls { get; set; }
        [Column("servid"), Display(Name = "servid")]
        public virtual int dmservperContractId { get; set; }

        [NotMapped(), Obsolete("Use property 'dmservperContractId' instead.", true)]
        public virtual int _servid { get; set; }
        [Column("freehoursa"), Display(Name = "Free Hours Used"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeHoursUsed { get; set; }

        [NotMapped(), Obsolete("Use property 'FreeHoursUsed' instead.", true)]
        public virtual decimal _freehoursa { get; set; }
        [Column("freecallsa"), Display(Name = "Free Calls Used"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeCallsUsed { get; set; }

        [NotMapped(), Obsolete("Use property 'FreeCallsUsed' instead.", true)]
        public virtual decimal _freecallsa { get; set; }

        /// <summary>
        /// The three audit columns are marked OperaRequired. SetDefaultValues fills all of them, so
        /// an instance built without defaults holds default(DateTime) and 0 here until they are
        /// set.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion
        #region "Computed, calculated, etc. only readable fields"
        /// <summary>
        /// Not a column; the value is derived from RecordStatus on every read and written back
        /// through it.
        /// </summary>
        [NotMapped()]
        [DelegateDecompiler.ComputedAttribute()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // State codes compared against RecordStatus: 1 means active, 2 deleted and 3
                // transaction.
                var activesValue = (short)1;
                var deletdValue = (short)2;
                var transacValue = (short)3;
                // Checked in order; any other value, for example 0 or 4, gives UnknownType.
                if (this.RecordStatus == activesValue) return RecordStatusTypes.Active;
                if (this.RecordStatus == deletdValue) return RecordStatusTypes.Deleted;
                if (this.RecordStatus == transacValue) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property back can return something other than
            // the value just set.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = (short)2; break;
                }
            }
        }
        #endregion
    }
    #endregion

    #region dmsv contract type Entity Class
    /// <summary>
    /// Binds the entity to the dmservtype table; the name also appears in GetTableName and
    /// GetDatabaseTableName and must match in all three.
    /// </summary>
    [Table(@"dmservtype")]
    public class ZaltatoContractType : CoreModelClass
    {
        /// <summary>
        /// Used to programatically determine the model table name and bind derived class to table
        /// </summary>
        /// <returns>The typical table name of implementing class.</returns>
        public override string GetTableName() { return "dmservtype"; }


        /// <summary>
        /// New static method to fetch class table name 
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Lets callers get the table name without creating an instance.
            return "dmservtype";
        }
        #region "Auto-generated methods"
        /// <summary>
        /// Constructor
        /// </summary>
        public ZaltatoContractType() { }
        /// <summary>
        /// Constructor with default parent context, default values flag, and new record id flag
        /// </summary>
        /// <param name="parentContext">The parent data context.</param>
        /// <param name="setDefaultValues">Set new instance property default values within the constructor.</param>
        /// <param name="setRecordNewId">Set new instance record Id within the constructor.</param>
        public ZaltatoContractType(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // Same order as the service period constructor: the context first, then the optional
            // defaults, then the optional record id.
            this.ParentContext = parentContext;

            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Set new instance default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Code and description start as empty strings; with setDefaultValues false they stay
            // null. Unlike the service period class, no id-like column is filled here.
            dmservtypeCode = "";
            dmservtypeDescription = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1 makes RecordStatusType read as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set new instance record Id value
        /// </summary>
        public void SetNewRecordId()
        {
            // Assigns the base-class RecordId, which no mapped column in this class duplicates.
            base.RecordId = NewId();
        }
        /// <summary>
        /// Copy builder with the same include and exclude behaviour as the service period builder,
        /// limited to the three members of this class's Fields enum.
        /// </summary>
        public class ZaltatoContractTypeCopyRecordRequest
        {
            private ZaltatoContractType ParentEntity { get; set; }
            private ZaltatoContractType TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoContractTypeCopyRecordRequest(ZaltatoContractType entity)
            {
                ParentEntity = entity;
            }

            public ZaltatoContractTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list; the first argument is appended after the
                // params array.
                IncludedFields = fields.ToList(); IncludedFields.Add(field);
                return this;
            }

            public ZaltatoContractTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclude list; exclusions win over inclusions in Into.
                ExcludedFields = fields.ToList(); ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copies code, description and state only. The target keeps its own RecordId and audit
            /// dates.
            /// </summary>
            public void Into(ZaltatoContractType template)
            {
                // Copied by default, so a copy has the same code unless this field is excluded or
                // left out of an include list.
                if (!ExcludedFields.Contains(Fields.dmservtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservtypeCode))) template.dmservtypeCode = ParentEntity.dmservtypeCode;
                if (!ExcludedFields.Contains(Fields.dmservtypeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservtypeDescription))) template.dmservtypeDescription = ParentEntity.dmservtypeDescription;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public ZaltatoContractType AsZaltatoContractType()
            {
                // With a context, the context's GetNewZaltatoContractType(false, true) supplies
                // the instance; without one, a bare instance is used and the copy has no
                // ParentContext.
                var newTemplate = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoContractType(false, true) : new ZaltatoContractType();
                Into(newTemplate);
                return newTemplate;
            }
        }

        /// <summary>
        /// Each member must match a line in Into, or selecting it has no effect.
        /// </summary>
        public enum Fields
        {
            dmservtypeCode,
            dmservtypeDescription,
            RecordStatus,
        }
        /// <seealso cref="Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase.GetNewZaltatoContractType"/>
        public ZaltatoContractTypeCopyRecordRequest CopyRecord()
        {
            // A fresh builder per call, so lists from an earlier copy are not reused.
            return new ZaltatoContractTypeCopyRecordRequest(this);
        }
        #endregion
        #region "Columns matching fields in database"

        /// <summary>
        /// String column with no length or required attribute here, so the model itself does not
        /// limit its value.
        /// </summary>
        [Column("code"), Display(Name = "Code")]
        public virtual string dmservtypeCode { get; set; }

        /// <summary>
        /// Compile-time error on use and excluded from mapping, like every underscore alias in this
        /// file.
        /// </summary>
        [NotMapped(), Obsolete("Use property 'dmservtypeCode' instead.", true)]
        public virtual string _code { get; set; }
        [Column("descript"), Display(Name = "Description")]
        public virtual string dmservtypeDescription { get; set; }

        [NotMapped(), Obsolete("Use property 'dmservtypeDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Required audit column; SetDefaultValues fills it, and the copy builder never changes it.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion
        #region "Computed, calculated, etc. only readable fields"
        /// <summary>
        /// Computed from RecordStatus and never mapped as a column.
        /// </summary>
        [NotMapped()]
        [DelegateDecompiler.ComputedAttribute()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activesValue = (short)1;
                var deletdValue = (short)2;
                var transacValue = (short)3;
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction; any other value returns
                // UnknownType.
                if (this.RecordStatus == activesValue) return RecordStatusTypes.Active;
                if (this.RecordStatus == deletdValue) return RecordStatusTypes.Deleted;
                if (this.RecordStatus == transacValue) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code; any other value leaves RecordStatus as it was.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = (short)2; break;
                }
            }
        }
        #endregion
    }
    #endregion

    #region Remote Session Contact Id Entity Class
    /// <summary>
    /// Binds the entity to the dmsession table, matching the name returned by both table-name
    /// methods.
    /// </summary>
    [Table(@"dmsession")]
    public class CRMRemoteSessionContactId : CoreModelClass
    {
        /// <summary>
        /// Used to programatically determine the model table name and bind derived class to table
        /// </summary>
        /// <returns>The typical table name of implementing class.</returns>
        public override string GetTableName() { return "dmsession"; }


        /// <summary>
        /// New static method to fetch class table name 
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Returns the same name as the GetTableName override, without needing an instance.
            return "dmsession";
        }
        #region "Auto-generated methods"
        /// <summary>
        /// Constructor
        /// </summary>
        public CRMRemoteSessionContactId() { }
        /// <summary>
        /// Constructor with default parent context, default values flag, and new record id flag
        /// </summary>
        /// <param name="parentContext">The parent data context.</param>
        /// <param name="setDefaultValues">Set new instance property default values within the constructor.</param>
        /// <param name="setRecordNewId">Set new instance record Id within the constructor.</param>
        public CRMRemoteSessionContactId(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // Stores the context first, so AsCRMRemoteSessionContactId on this instance can later
            // ask it for new instances.
            this.ParentContext = parentContext;

            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Set new instance default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Session id starts empty rather than null; ContactIdServer is not set here and stays
            // 0.
            SessionId = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1, read back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set new instance record Id value
        /// </summary>
        public void SetNewRecordId()
        {
            // Sets the base-class RecordId; nothing in this class derives another column from it.
            base.RecordId = NewId();
        }
        /// <summary>
        /// Copy builder for session rows. It holds the source and the field choices until Into or
        /// AsCRMRemoteSessionContactId is called.
        /// </summary>
        public class CRMRemoteSessionContactIdCopyRecordRequest
        {
            private CRMRemoteSessionContactId ParentEntity { get; set; }
            private CRMRemoteSessionContactId TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMRemoteSessionContactIdCopyRecordRequest(CRMRemoteSessionContactId entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list; calling it twice keeps only the fields from the second
            /// call.
            /// </summary>
            public CRMRemoteSessionContactIdCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList(); IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list; an excluded field is skipped even when it is also
            /// included.
            /// </summary>
            public CRMRemoteSessionContactIdCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList(); ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copies the contact id, state and session id. The audit dates and RecordId on the
            /// target are left alone.
            /// </summary>
            public void Into(CRMRemoteSessionContactId template)
            {
                // Same selection rule as the other builders. For example, ExceptFields(SessionId)
                // copies the contact id and state but keeps the target's own session id.
                if (!ExcludedFields.Contains(Fields.ContactIdServer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactIdServer))) template.ContactIdServer = ParentEntity.ContactIdServer;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SessionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SessionId))) template.SessionId = ParentEntity.SessionId;
            }

            public CRMRemoteSessionContactId AsCRMRemoteSessionContactId()
            {
                // Uses the context's GetNewCRMRemoteSessionContactId(false, true) when the source
                // has a context; otherwise it uses a bare instance with no context.
                var newTemplate = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteSessionContactId(false, true) : new CRMRemoteSessionContactId();
                Into(newTemplate);
                return newTemplate;
            }
        }

        /// <summary>
        /// Every member has a matching line in Into; a new member also needs one there.
        /// </summary>
        public enum Fields
        {
            ContactIdServer,
            RecordStatus,
            SessionId,
        }
        /// <seealso cref="Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase.GetNewCRMRemoteSessionContactId"/>
        public CRMRemoteSessionContactIdCopyRecordRequest CopyRecord()
        {
            // Returns a new builder with empty lists each time.
            return new CRMRemoteSessionContactIdCopyRecordRequest(this);
        }
        #endregion
        #region "Columns matching fields in database"

        /// <summary>
        /// String column; SetDefaultValues makes it empty, and the copy builder copies it unless
        /// told otherwise.
        /// </summary>
        [Column("sessionid"), Display(Name = "Session ID")]
        public virtual string SessionId { get; set; }

        [NotMapped(), Obsolete("Use property 'SessionId' instead.", true)]
        public virtual string _sessionid { get; set; }
        /// <summary>
        /// An int column, so it is 0 until assigned; SetDefaultValues leaves it unset.
        /// </summary>
        [Column("contactid"), Display(Name = "Contact Id (Server)")]
        public virtual int ContactIdServer { get; set; }

        [NotMapped(), Obsolete("Use property 'ContactIdServer' instead.", true)]
        public virtual int _contactid { get; set; }

        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Required state column read through RecordStatusType; SetDefaultValues puts 1 here.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped(), Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion
        #region "Computed, calculated, etc. only readable fields"
        /// <summary>
        /// Not a column; it converts the state code on each get and set.
        /// </summary>
        [NotMapped()]
        [DelegateDecompiler.ComputedAttribute()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var activesValue = (short)1;
                var deletdValue = (short)2;
                var transacValue = (short)3;
                // 1, 2 and 3 give Active, Deleted and Transaction; anything else gives
                // UnknownType.
                if (this.RecordStatus == activesValue) return RecordStatusTypes.Active;
                if (this.RecordStatus == deletdValue) return RecordStatusTypes.Deleted;
                if (this.RecordStatus == transacValue) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus; setting Transaction or UnknownType does
            // nothing.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = (short)2; break;
                }
            }
        }
        #endregion
    }
    #endregion
}
