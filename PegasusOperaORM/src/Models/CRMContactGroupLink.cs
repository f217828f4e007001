/*
 * Maps rows of the dmcontgrp table, each of which ties a contact ID to a group ID under its own
 * contact group ID, along with creation and modification dates and a short status code. The
 * three-argument constructor stores the owning company database and can then fill in defaults and
 * a new record ID. CopyRecord starts a fluent request: WithFields and ExceptFields narrow which
 * columns Into copies onto another instance, and AsCRMContactGroupLink builds that instance,
 * through the parent context when one is set. RecordStatusType converts the stored short to and
 * from RecordStatusTypes.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears here and in both name methods, so all three must be changed together.
    /// </summary>
    [Table("dmcontgrp")]
    public class CRMContactGroupLink : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmcontgrp";
        }

        /// <summary>
        /// Static twin of GetTableName, so the table name can be read without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmcontgrp";
        }

        /// <summary>
        /// CRMContactGroupLink constructor
        /// </summary>		
        public CRMContactGroupLink()
        {
        }

        /// <summary>
        /// ParentContext is assigned before the optional steps. With both flags false, every column
        /// keeps its type default: 0 for the IDs and status, and DateTime.MinValue for the dates.
        /// </summary>
        public CRMContactGroupLink(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// ContactGroupID comes from JxNewId, which is separate from the RecordId that
        /// SetNewRecordId assigns. Each date takes its own Now() call, and a status of 1 reads back
        /// through RecordStatusType as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            ContactGroupID = JxNewId();
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short) 1;
		}

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied yet; the returned request reads from this record only when Into or
        /// AsCRMContactGroupLink runs.
        /// </summary>
        public CRMContactGroupLink.CRMContactGroupLinkCopyRecordRequest CopyRecord()
        {
            return new CRMContactGroupLink.CRMContactGroupLinkCopyRecordRequest(this);
        }

        [Column("contgrpid")]
        [Display(Name = "Contact Group ID")]
        [OperaRequired(ErrorMessage = "Contact Group ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactGroupID { get; set; }
        /// <summary>
        /// Marked obsolete as an error, so any use fails to compile, and NotMapped keeps it out of
        /// the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactGroupID' instead.", true)]
        public virtual int _contgrpid { get; set; }

        [Column("contid")]
        [Display(Name = "Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ContactID' instead.", true)]
        public virtual int _contid { get; set; }

        [Column("groupid")]
        [Display(Name = "Group ID")]
        [OperaRequired(ErrorMessage = "Group ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int GroupID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupID' instead.", true)]
        public virtual int _groupid { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Group")]
        public virtual CRMGroup CRMGroup { get; set; }

        [Display(Name = "Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }

        /// <summary>
        /// Computed from RecordStatus and not stored; reading and writing it goes through the
        /// stored short.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short isactive = 1;
                const short isdeleted = 2;
                const short istransaction = 3;

				// For example, a RecordStatus of 3 gives Transaction, while 0 or 4 gives
				// UnknownType.
				if (RecordStatus == isactive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == isdeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == istransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) write a value; assigning Transaction or
                // UnknownType leaves RecordStatus as it was.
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


        public class CRMContactGroupLinkCopyRecordRequest
        {
            private CRMContactGroupLink ParentEntity { get; set; }
			private CRMContactGroupLink TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public CRMContactGroupLinkCopyRecordRequest(CRMContactGroupLink entity)
            {
				ParentEntity = entity;
            }

			/// <summary>
			/// Each call replaces the include list rather than adding to it, and the required first
			/// argument means the list is never empty after a call. WithFields(GroupID, ContactID)
			/// gives the list [ContactID, GroupID].
			/// </summary>
			public CRMContactGroupLinkCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			public CRMContactGroupLinkCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the include list is either empty or
			/// names it, so exclusion wins. For example,
			/// WithFields(ContactID).ExceptFields(ContactID) copies nothing. RecordId, both dates
			/// and the navigation properties are never copied.
			/// </summary>
			public void Into(CRMContactGroupLink template)
			{
				// ContactGroupID is in the default set, so a plain copy carries the source's
				// ContactGroupID unless it is excluded.
				if (!ExcludedFields.Contains(Fields.ContactGroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactGroupID))) template.ContactGroupID = ParentEntity.ContactGroupID;
				if (!ExcludedFields.Contains(Fields.ContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactID))) template.ContactID = ParentEntity.ContactID;
				if (!ExcludedFields.Contains(Fields.GroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupID))) template.GroupID = ParentEntity.GroupID;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// The cast requires ParentContext to be a Context.CompanyDatabase, or it throws
			/// InvalidCastException. Without a context, the parameterless constructor yields an
			/// instance with no defaults, no RecordId and no context before Into fills it.
			/// </summary>
			public CRMContactGroupLink AsCRMContactGroupLink()
			{
				CRMContactGroupLink instance;
				if (ParentEntity.ParentContext != null)
					instance = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContactGroupLink(false, true);
				else
					instance = new CRMContactGroupLink();

				Into(instance);

				return instance;
			}
		}

		/// <summary>
		/// Names the four columns that Into can copy; the date columns have no entry here.
		/// </summary>
		public enum Fields
		{
			ContactGroupID,
			ContactID,
			GroupID,
			RecordStatus,
		}
	}
}
