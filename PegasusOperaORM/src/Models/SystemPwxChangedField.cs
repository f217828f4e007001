/*
 * An Entity Framework entity for table "zwximf", where each row describes one field change: the
 * table and field names, the previous, new and current values (each with a memo variant), a memo
 * flag, a change request id, creation date and time, and the shared audit columns. The constructor
 * that takes a CompanyDatabase can fill defaults and assign a fresh RecordId through the base
 * class. RecordStatusType translates the numeric status to and from an enum. CopyRecord returns a
 * fluent request whose WithFields and ExceptFields lists decide which properties Into copies, and
 * AsSystemPwxChangedField builds a new entity and copies into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName, because nothing ties the three together.
    /// </summary>
    [Table("zwximf")]
    public class SystemPwxChangedField : CoreModelClass
    {
        #region GetTableName
        public override string GetTableName()
        {
			return "zwximf";
        }
		#endregion

		#region GetDatabaseTableName
		/// <summary>
		/// Static form of the same table name, for callers that need it without an instance.
		/// </summary>
		public static string GetDatabaseTableName()
        {
			return "zwximf";
        }
		#endregion

		#region Constructors
		/// <summary>
		/// Sets no defaults and no id, so every string stays null and ParentContext stays unset
		/// until a caller assigns them.
		/// </summary>
		public SystemPwxChangedField() : base()
        {
		}

		/// <summary>
		/// ParentContext is stored before anything else because AsSystemPwxChangedField later reads
		/// it to decide how clones are created.
		/// </summary>
		public SystemPwxChangedField(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
    		ParentContext = parentContext;
    		if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}
		#endregion

		#region SetDefaultValues
		/// <summary>
		/// Sets every string column to an empty string rather than null. CreationDate stays null
		/// and UseMemoFieldFlag stays false. Each audit date gets its own Now() call, so the two
		/// values can differ slightly. The status value 1 reads back as RecordStatusTypes.Active.
		/// </summary>
		public void SetDefaultValues()
        {
			Opera3TableName = "";
			Opera3FieldName = "";
			Opera3FieldFriendlyName = "";
			PreviousFieldValue = "";
			PreviousMemoFieldValue = "";
			NewFieldValue = "";
			NewMemoFieldValue = "";
			Opera3FieldValue = "";
			Opera3MemoFieldValue = "";
			CreationTime = "";
			PwxChangeRequestId = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
        }
		#endregion

		#region SetNewRecordId
		/// <summary>
		/// Replaces any existing RecordId with the value from the base class's NewId.
		/// </summary>
		public void SetNewRecordId()
        {
			RecordId = NewId();
		}
		#endregion

		#region CopyRecord
		/// <summary>
		/// Returns an object that allows you to copies this instance's data into another instance
		/// </summary>
		/// <returns></returns>
		public SystemPwxChangedFieldCopyRecordRequest CopyRecord()
        { 
            return new SystemPwxChangedFieldCopyRecordRequest(this);
        }
		#endregion

		#region Properties

        [Column("zf_o3table")]
        [Display(Name="Opera 3 Table Name")]
		public virtual string Opera3TableName
		{ 
			get; 
			set; 
		}

        /// <summary>
        /// Every underscore property repeats a raw column name. Each is NotMapped, so it is never
        /// stored, and marked Obsolete with error set to true, so any code that uses it fails to
        /// compile and must use the mapped property named in the message.
        /// </summary>
        [System.Obsolete("Use property 'Opera3TableName' instead.", true)]
		[NotMapped]
		public virtual string _zf_o3table
		{
            get; 
            set; 
        }

        [Column("zf_o3field")]
        [Display(Name="Opera 3 Field Name")]
		public virtual string Opera3FieldName
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'Opera3FieldName' instead.", true)]
		[NotMapped]
		public virtual string _zf_o3field
		{
            get; 
            set; 
        }

        [Column("zf_frnname")]
        [Display(Name="Opera 3 Field Friendly Name")]
		public virtual string Opera3FieldFriendlyName
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'Opera3FieldFriendlyName' instead.", true)]
		[NotMapped]
		public virtual string _zf_frnname
		{
            get; 
            set; 
        }

        [Column("zf_usememo")]
        [Display(Name="Use Memo Field Flag")]
		public virtual bool UseMemoFieldFlag
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'UseMemoFieldFlag' instead.", true)]
		[NotMapped]
		public virtual bool _zf_usememo
		{
            get; 
            set; 
        }

        [Column("zf_oldval")]
        [Display(Name="Previous Field Value")]
		public virtual string PreviousFieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'PreviousFieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_oldval
		{
            get; 
            set; 
        }

        [Column("zf_oldvalm")]
        [Display(Name="Previous Field  Value")]
		public virtual string PreviousMemoFieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'PreviousMemoFieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_oldvalm
		{
            get; 
            set; 
        }

        [Column("zf_newval")]
        [Display(Name="New Field Value")]
		public virtual string NewFieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'NewFieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_newval
		{
            get; 
            set; 
        }

        [Column("zf_newvalm")]
        [Display(Name="New Field Value")]
		public virtual string NewMemoFieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'NewMemoFieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_newvalm
		{
            get; 
            set; 
        }

        [Column("zf_op3val")]
        [Display(Name="Opera 3 Field Value")]
		public virtual string Opera3FieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'Opera3FieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_op3val
		{
            get; 
            set; 
        }

        [Column("zf_op3valm")]
        [Display(Name="Opera 3 Field value")]
		public virtual string Opera3MemoFieldValue
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'Opera3MemoFieldValue' instead.", true)]
		[NotMapped]
		public virtual string _zf_op3valm
		{
            get; 
            set; 
        }

        /// <summary>
        /// Stays null unless set directly or copied, because SetDefaultValues leaves it alone.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name="Creation Date")]
		public virtual DateTime? CreationDate
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'CreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime? _sq_crdate
		{
            get; 
            set; 
        }

        /// <summary>
        /// Stored as a string, separate from the DateTime in CreationDate.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name="Creation Time")]
		public virtual string CreationTime
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'CreationTime' instead.", true)]
		[NotMapped]
		public virtual string _sq_crtime
		{
            get; 
            set; 
        }

        [Column("zf_pwxcrid")]
        [Display(Name="PWX Change Request ID")]
		public virtual string PwxChangeRequestId
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'PwxChangeRequestId' instead.", true)]
		[NotMapped]
		public virtual string _zf_pwxcrid
		{
            get; 
            set; 
        }

        /// <summary>
        /// This column and the two audit columns below carry OperaRequired, so an entity must have
        /// all three set to pass that validation.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datecreated
		{
            get; 
            set; 
        }

        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datemodified
		{
            get; 
            set; 
        }

        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16 RecordStatus
		{ 
			get; 
			set; 
		}

        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped]
		public virtual Int16 _state
		{
            get; 
            set; 
        }

        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 tranfer = 3;

                // Worked cases: a status of 2 gives Deleted, 3 gives Transaction, and 0 or 4 gives
                // UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == tranfer) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change the stored value. Assigning Transaction or
                // UnknownType leaves RecordStatus as it was, so reading the property back may not
                // return the value just assigned.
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


		#region CopyRecord

		/// <summary>
		/// Fluent request returned by CopyRecord. It holds the source entity plus include and
		/// exclude lists, and it copies only when Into or AsSystemPwxChangedField is called.
		/// </summary>
		public class SystemPwxChangedFieldCopyRecordRequest
		{
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            private SystemPwxChangedField ParentEntity { get; set; }
            private SystemPwxChangedField TemplateSalesAccount { get; set; }

			public SystemPwxChangedFieldCopyRecordRequest(SystemPwxChangedField entity)
            {
                ParentEntity = entity;
            }

			/// <summary>
			/// The required first parameter guarantees at least one field. A later call replaces
			/// the list instead of adding to it. For example, WithFields(Fields.NewFieldValue,
			/// Fields.PreviousFieldValue) stores [PreviousFieldValue, NewFieldValue].
			/// </summary>
			public SystemPwxChangedFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

			/// <summary>
			/// Same shape as WithFields: a second call replaces the exclusion list rather than
			/// extending it.
			/// </summary>
			public SystemPwxChangedFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

			/// <summary>
			/// A field is copied when it is not excluded and the include list is either empty or
			/// contains it, so exclusion wins. For example, including NewFieldValue and
			/// PwxChangeRequestId while excluding PwxChangeRequestId copies only NewFieldValue.
			/// RecordId and the two audit dates have no Fields member, so the target keeps its own
			/// values for them.
			/// </summary>
			public void Into(SystemPwxChangedField template)
            {
				// Each line below applies the same test to one Fields member. A new property needs
				// both an enum member and a matching line here, or it will never be copied.
				if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
				if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
				if (!ExcludedFields.Contains(Fields.NewFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewFieldValue))) template.NewFieldValue = ParentEntity.NewFieldValue;
				if (!ExcludedFields.Contains(Fields.NewMemoFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewMemoFieldValue))) template.NewMemoFieldValue = ParentEntity.NewMemoFieldValue;
				if (!ExcludedFields.Contains(Fields.Opera3FieldFriendlyName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3FieldFriendlyName))) template.Opera3FieldFriendlyName = ParentEntity.Opera3FieldFriendlyName;
				if (!ExcludedFields.Contains(Fields.Opera3FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3FieldName))) template.Opera3FieldName = ParentEntity.Opera3FieldName;
				if (!ExcludedFields.Contains(Fields.Opera3FieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3FieldValue))) template.Opera3FieldValue = ParentEntity.Opera3FieldValue;
				if (!ExcludedFields.Contains(Fields.Opera3MemoFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3MemoFieldValue))) template.Opera3MemoFieldValue = ParentEntity.Opera3MemoFieldValue;
				if (!ExcludedFields.Contains(Fields.Opera3TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Opera3TableName))) template.Opera3TableName = ParentEntity.Opera3TableName;
				if (!ExcludedFields.Contains(Fields.PreviousFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousFieldValue))) template.PreviousFieldValue = ParentEntity.PreviousFieldValue;
				if (!ExcludedFields.Contains(Fields.PreviousMemoFieldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousMemoFieldValue))) template.PreviousMemoFieldValue = ParentEntity.PreviousMemoFieldValue;
				if (!ExcludedFields.Contains(Fields.PwxChangeRequestId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxChangeRequestId))) template.PwxChangeRequestId = ParentEntity.PwxChangeRequestId;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.UseMemoFieldFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseMemoFieldFlag))) template.UseMemoFieldFlag = ParentEntity.UseMemoFieldFlag;
			}

			public SystemPwxChangedField AsSystemPwxChangedField()
            {
                // With a parent context, the new entity comes from that CompanyDatabase's
                // GetNewSystemPwxChangedField(false, true). Without one, the parameterless
                // constructor is used, so the clone gets no defaults and no new RecordId before
                // Into runs.
                SystemPwxChangedField ClonedEntity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemPwxChangedField(false, true) : new SystemPwxChangedField();
                Into(ClonedEntity);
                return ClonedEntity;
            }
        } // CopyRecordRequest

		#endregion

		#region FieldList
		/// <summary>
		/// Names the properties that the copy request can include or exclude. Each member is tested
		/// by exactly one line in Into.
		/// </summary>
		public enum Fields
		{ 
			CreationDate,
			CreationTime,
			NewFieldValue,
			NewMemoFieldValue,
			Opera3FieldFriendlyName,
			Opera3FieldName,
			Opera3FieldValue,
			Opera3MemoFieldValue,
			Opera3TableName,
			PreviousFieldValue,
			PreviousMemoFieldValue,
			PwxChangeRequestId,
			RecordStatus,
			UseMemoFieldFlag
		}
		#endregion
	}
}
