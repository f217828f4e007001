using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    #region Entity Class

    /// <summary>
    /// Class object representation for the Company Database database table "zpool"
    /// </summary>
    [Table("zpool")]
    [DebuggerDisplay("SystemSpoolControl [ReportFileName={ReportFileName}, Description={Description}]")]
    public class SystemSpoolControl : CoreModelClass
    {
        #region Public Overridden Functions

        /// <summary>
        /// Get the name of the corresponding table in the database
        /// </summary>
        public override string GetTableName()
        {
            // This must match the name in the Table attribute and in GetDatabaseTableName.
            return "zpool";
        }

        /// <summary>
        /// Get the name of the corresponding table in the database
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // This gives the table name without needing an instance and must stay equal to the
            // overriding method's result.
            return "zpool";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public SystemSpoolControl()
            : base()
        {
        }
        
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parentContext">A reference to the datacontext which this entity is to be attached to</param>
        /// <param name="setDefaultValues">If true, the entity is populated with default values</param>
        /// <param name="setRecordNewId">If true, the entity is populated with a new unique identifier</param>
        public SystemSpoolControl(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) 
			: base()
		{
            // The context is stored before anything else, so AsSystemSpoolControl on this entity
            // later creates its copies through this context.
            ParentContext = parentContext;
            // Defaults are applied before the identifier, and SetDefaultValues does not touch
            // RecordId, so the order of these two steps does not affect the result.
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
		}

        #endregion

		#region Public Functions

        /// <summary>
        /// Set the entity's property values with default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the text columns are set to empty strings here. CreationDate and PrintedDate
            // stay null, and ReportWidth and ReportDepth stay 0, which lies inside both declared
            // ranges.
            ReportFileName = "";
            Description = "";
            CreationTime = "";
            ReportedBy = "";
            PrintedTime = "";
            PrintedBy = "";
            Printer = "";
            PlatformType = "";
            Origin = "";
            // The two dates come from separate Now() calls, so they are not guaranteed to be
            // equal.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value the RecordStatusType getter reads as Active, so a defaulted record
            // starts out active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Populate the entity's RecordId property with a new unique value
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId changes here; every other property keeps its current value.
            RecordId = NewId();
        }

        /// <summary>
        /// Gets a proxy object that facilitates conducting copy an operation on this entity
        /// </summary>
        public SystemSpoolControlCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty inclusion and exclusion lists, so field
            // selections from an earlier copy never carry over.
            return new SystemSpoolControlCopyRecordRequest(this);
        }

		#endregion

		#region Private / Internal Functions

		#endregion

		#region Public / External Properties

        /// <summary>
        /// Gets or sets the database value for the record's 'ReportFileName' property
		/// The corresponding database table's column information: Column Name:'sp_file', Type:'System.String', Nullable:true, Max length:25
        /// </summary>
        [Column("sp_file")]
        [Display(Name = "Report File Name")]
        public virtual string ReportFileName { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'ReportFileName' instead
		/// Database column name:'sp_file', Type:'System.String', Nullable:true, Max length:25
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportFileName' instead.", true)]
        public virtual string _sp_file { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'Description' property
		/// The corresponding database table's column information: Column Name:'sp_desc', Type:'System.String', Nullable:true, Max length:25
        /// </summary>
        [Column("sp_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'Description' instead
		/// Database column name:'sp_desc', Type:'System.String', Nullable:true, Max length:25
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _sp_desc { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'CreationTime' property
		/// The corresponding database table's column information: Column Name:'sp_ctime', Type:'System.String', Nullable:true, Max length:5
        /// </summary>
        [Column("sp_ctime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'CreationTime' instead
		/// Database column name:'sp_ctime', Type:'System.String', Nullable:true, Max length:5
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sp_ctime { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'CreationDate' property
		/// The corresponding database table's column information: Column Name:'sp_cdate', Type:'System.DateTime', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [Column("sp_cdate")]
        [Display(Name = "Creation Date")]
        public virtual System.DateTime? CreationDate { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'CreationDate' instead
		/// Database column name:'sp_cdate', Type:'System.DateTime', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual System.DateTime? _sp_cdate { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'ReportedBy' property
		/// The corresponding database table's column information: Column Name:'sp_cby', Type:'System.String', Nullable:true, Max length:20
        /// </summary>
        [Column("sp_cby")]
        [Display(Name = "Reported By")]
        public virtual string ReportedBy { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'ReportedBy' instead
		/// Database column name:'sp_cby', Type:'System.String', Nullable:true, Max length:20
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportedBy' instead.", true)]
        public virtual string _sp_cby { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'PrintedDate' property
		/// The corresponding database table's column information: Column Name:'sp_pdate', Type:'System.DateTime', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [Column("sp_pdate")]
        [Display(Name = "Printed Date")]
        public virtual System.DateTime? PrintedDate { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'PrintedDate' instead
		/// Database column name:'sp_pdate', Type:'System.DateTime', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PrintedDate' instead.", true)]
        public virtual System.DateTime? _sp_pdate { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'PrintedTime' property
		/// The corresponding database table's column information: Column Name:'sp_ptime', Type:'System.String', Nullable:true, Max length:5
        /// </summary>
        [Column("sp_ptime")]
        [Display(Name = "Printed Time")]
        public virtual string PrintedTime { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'PrintedTime' instead
		/// Database column name:'sp_ptime', Type:'System.String', Nullable:true, Max length:5
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PrintedTime' instead.", true)]
        public virtual string _sp_ptime { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'PrintedBy' property
		/// The corresponding database table's column information: Column Name:'sp_pby', Type:'System.String', Nullable:true, Max length:20
        /// </summary>
        [Column("sp_pby")]
        [Display(Name = "Printed By")]
        public virtual string PrintedBy { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'PrintedBy' instead
		/// Database column name:'sp_pby', Type:'System.String', Nullable:true, Max length:20
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PrintedBy' instead.", true)]
        public virtual string _sp_pby { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'Printer' property
		/// The corresponding database table's column information: Column Name:'sp_printer', Type:'System.String', Nullable:true, Max length:60
        /// </summary>
        [Column("sp_printer")]
        [Display(Name = "Printer")]
        public virtual string Printer { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'Printer' instead
		/// Database column name:'sp_printer', Type:'System.String', Nullable:true, Max length:60
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Printer' instead.", true)]
        public virtual string _sp_printer { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'ReportWidth' property
		/// The corresponding database table's column information: Column Name:'sp_repwide', Type:'System.Decimal', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [Column("sp_repwide")]
        [Display(Name = "Report Width")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReportWidth { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'ReportWidth' instead
		/// Database column name:'sp_repwide', Type:'System.Decimal', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportWidth' instead.", true)]
        public virtual decimal _sp_repwide { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'ReportDepth' property
		/// The corresponding database table's column information: Column Name:'sp_rephite', Type:'System.Decimal', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [Column("sp_rephite")]
        [Display(Name = "Report Depth")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReportDepth { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'ReportDepth' instead
		/// Database column name:'sp_rephite', Type:'System.Decimal', Nullable:true, Max length:ulong.MaxValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReportDepth' instead.", true)]
        public virtual decimal _sp_rephite { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'PlatformType' property
		/// The corresponding database table's column information: Column Name:'sp_platfrm', Type:'System.String', Nullable:true, Max length:10
        /// </summary>
        [Column("sp_platfrm")]
        [Display(Name = "Platform Type")]
        public virtual string PlatformType { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'PlatformType' instead
		/// Database column name:'sp_platfrm', Type:'System.String', Nullable:true, Max length:10
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PlatformType' instead.", true)]
        public virtual string _sp_platfrm { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'Origin' property
		/// The corresponding database table's column information: Column Name:'sp_origin', Type:'System.String', Nullable:true, Max length:10
        /// </summary>
        [Column("sp_origin")]
        [Display(Name = "Origin")]
        public virtual string Origin { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'Origin' instead
		/// Database column name:'sp_origin', Type:'System.String', Nullable:true, Max length:10
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Origin' instead.", true)]
        public virtual string _sp_origin { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'RecordCreationDate' property
		/// The corresponding database table's column information: Column Name:'datecreated', Type:'System.DateTime', Nullable:false, Max length:8
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'RecordCreationDate' instead
		/// Database column name:'datecreated', Type:'System.DateTime', Nullable:false, Max length:8
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'RecordLastModifiedDate' property
		/// The corresponding database table's column information: Column Name:'datemodified', Type:'System.DateTime', Nullable:false, Max length:8
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'RecordLastModifiedDate' instead
		/// Database column name:'datemodified', Type:'System.DateTime', Nullable:false, Max length:8
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// Gets or sets the database value for the record's 'RecordStatus' property
		/// The corresponding database table's column information: Column Name:'state', Type:'System.Int16', Nullable:false, Max length:ulong.MaxValue
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Obsolete column name, use the property 'RecordStatus' instead
		/// Database column name:'state', Type:'System.Int16', Nullable:false, Max length:ulong.MaxValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Gets a list of valid record status type indicating whether a record is either Active, Deleted, Transaction, etc.
        /// </summary>
        [NotMapped]
		[DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get 
            {
                // These numbers must match the ones the setter writes and the 1 that
                // SetDefaultValues assigns, or a status would not read back as it was stored.
                Int16 RecordStatusTypeActiveValue = 1;
                Int16 RecordStatusTypeDeletedValue = 2;
                Int16 RecordStatusTypeTransactionValue = 3;

                // Any stored value other than 1, 2 or 3, including 0 on a record whose status was
                // never set, reads as UnknownType.
                if (RecordStatus == RecordStatusTypeActiveValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatusTypeDeletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatusTypeTransactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back; Transaction, UnknownType or any other
            // value leaves RecordStatus unchanged.
            set 
            {
                if (value == RecordStatusTypes.Active)
                    RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    RecordStatus = 2;
            }
        }

        #endregion

        /// <summary>
        /// A nested class that facilitates copying a record method requests
        /// </summary>
        public class SystemSpoolControlCopyRecordRequest
        {
            private SystemSpoolControl ParentEntity { get; set; }
            private SystemSpoolControl TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty inclusion list means every field in the Fields
            /// enum is copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="entity">The entity whose values are copied</param>
            public SystemSpoolControlCopyRecordRequest(SystemSpoolControl entity) 
            {
                // The entity is held by reference, so Into and AsSystemSpoolControl read its
                // values at the time they run, not when the request was made.
                ParentEntity = entity;
            }

            /// <summary>
            /// Sets the entity instance's fields that will be copied
            /// </summary>
            public SystemSpoolControlCopyRecordRequest WithFields(Fields field, params Fields[] fields) 
            {
                // Each call replaces the earlier inclusion list rather than adding to it, so only
                // the last WithFields call counts. The required first parameter means the list can
                // never be left empty by this method.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Sets the entity instance's fields that will not be copied
            /// </summary>
            public SystemSpoolControlCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, each call replaces the earlier exclusion list, so only the
                // last ExceptFields call takes effect.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the selected field values into the given entity
            /// </summary>
            /// <param name="template">The entity that receives the values</param>
            public void Into(SystemSpoolControl template)
            {

                // Each field is copied only when it is not excluded and either no inclusion list
                // was given or the field is in it, so exclusion wins over inclusion. For example,
                // WithFields(Printer, Origin).ExceptFields(Origin) copies only Printer, and
                // ExceptFields(Origin) alone copies every field but Origin.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.Origin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Origin)))
                    template.Origin = ParentEntity.Origin;

                if (!ExcludedFields.Contains(Fields.PlatformType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlatformType)))
                    template.PlatformType = ParentEntity.PlatformType;

                if (!ExcludedFields.Contains(Fields.PrintedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintedBy)))
                    template.PrintedBy = ParentEntity.PrintedBy;

                if (!ExcludedFields.Contains(Fields.PrintedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintedDate)))
                    template.PrintedDate = ParentEntity.PrintedDate;

                if (!ExcludedFields.Contains(Fields.PrintedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintedTime)))
                    template.PrintedTime = ParentEntity.PrintedTime;

                if (!ExcludedFields.Contains(Fields.Printer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Printer)))
                    template.Printer = ParentEntity.Printer;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReportDepth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportDepth)))
                    template.ReportDepth = ParentEntity.ReportDepth;

                if (!ExcludedFields.Contains(Fields.ReportedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportedBy)))
                    template.ReportedBy = ParentEntity.ReportedBy;

                if (!ExcludedFields.Contains(Fields.ReportFileName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportFileName)))
                    template.ReportFileName = ParentEntity.ReportFileName;

                if (!ExcludedFields.Contains(Fields.ReportWidth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportWidth)))
                    template.ReportWidth = ParentEntity.ReportWidth;

            }

            /// <summary>
            /// Copies the selected field values into a new entity
            /// </summary>
            public SystemSpoolControl AsSystemSpoolControl()
            {
                // With a context, the new entity comes from the context with false for default
                // values and true for a new identifier. Without one, the parameterless constructor
                // is used, so no defaults and no identifier are set before the copy.
                var newEntity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemSpoolControl(false, true) : new SystemSpoolControl();
                // Copying after creation means the copied fields overwrite whatever the creation
                // step set, while fields outside the Fields enum keep their values from creation.
                this.Into(newEntity);
                return newEntity;
            }

        }


        /// <summary>
        /// A list of available field names for this entity. Used by the 'CopyRecord' function.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Only the properties listed here can be copied. RecordId, RecordCreationDate and
            /// RecordLastModifiedDate have no entry, so a copy never changes them on the receiving
            /// entity.
            /// </summary>
            CreationDate,
            CreationTime,
            Description,
            Origin,
            PlatformType,
            PrintedBy,
            PrintedDate,
            PrintedTime,
            Printer,
            RecordStatus,
            ReportDepth,
            ReportedBy,
            ReportFileName,
            ReportWidth
        }

    }

    #endregion

    #region Tables Class

    #region Constant Values

    /// <summary>
    /// Module Function Code constant values for the zpcorrhist table's 'CoZModule' column
    /// </summary>
    public static class SalesCorrespHistoryModuleFunctionCodes
    {
        /// <summary>
        /// Type value corresponding to 'Correspondence'
        /// </summary>
        public static readonly decimal Correspondence = 1M;

        /// <summary>
        /// Type value corresponding to 'Password'
        /// </summary>
        public static readonly decimal Password = 2M;

        /// <summary>
        /// Type value corresponding to 'Payslip'
        /// </summary>
        public static readonly decimal Payslip = 3M;

        /// <summary>
        /// Type value corresponding to 'P60'
        /// </summary>
        public static readonly decimal P60 = 4M;

    };

    /// <summary>
    /// Destination Code constant values for the zpcorrhist table's 'CoZDiff' column
    /// </summary>
    public static class SalesCorrespHistoryPublisherDestCodes
    {
        /// <summary>
        /// Type value corresponding to 'Print'
        /// </summary>
        public static readonly decimal Print = 1M;

        /// <summary>
        /// Type value corresponding to 'EMail'
        /// </summary>
        public static readonly decimal EMail = 2M;

        /// <summary>
        /// Type value corresponding to 'Scheduled'
        /// </summary>
        public static readonly decimal Scheduled = 3M;

    };

    #endregion

    #endregion
}
