/*
 * Maps rows of the dmcontprps table, each recording one processing purpose code for a contact,
 * with consent given and withdrawn dates and IDs, a review date, an optional special condition
 * code, free-text details and the usual creation, modification and status columns. The
 * three-argument constructor records the owning company database and can then fill in defaults and
 * a new record ID. CopyRecord returns a fluent request that filters columns through WithFields and
 * ExceptFields and applies them in Into. AsCRMContactProcessingPurpose builds the target instance,
 * through the parent context when one exists, and then copies into it. RecordStatusType converts
 * the stored short to and from RecordStatusTypes.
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
    /// The table name is repeated in the attribute and in both name methods, so all three must stay
    /// in step.
    /// </summary>
    [Table("dmcontprps")]
    public class CRMContactProcessingPurpose : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmcontprps";
        }

        /// <summary>
        /// Static twin of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmcontprps";
        }

        /// <summary>
        /// CRMContactProcessingPurpose constructor
        /// </summary>		
        public CRMContactProcessingPurpose()
        {
        }

        /// <summary>
        /// ParentContext is set first, then the optional defaults, then the optional record ID.
        /// With both flags false, the strings stay null, the ints 0, the nullable dates null and
        /// the two record dates DateTime.MinValue.
        /// </summary>
        public CRMContactProcessingPurpose(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets only the three strings, the two record dates and the status. ContactID and the four
        /// consent IDs stay 0, and ReviewDate, ConsentGivenDate and ConsentWithdrawnDate stay null,
        /// even though ReviewDate and ConsentGivenDate carry OperaRequired.
        /// </summary>
        public void SetDefaultValues()
        {
            ProcessingPurposeCode = "";
            SpecialConditionCode = "";
            Details = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short) 1;
		}

        /// <summary>
        /// Assigns the base-class RecordId from NewId; this table has no separate ID column that
        /// takes a generated value.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied until Into or AsCRMContactProcessingPurpose is called on the returned
        /// request.
        /// </summary>
        public CRMContactProcessingPurpose.CRMContactProcessingPurposeCopyRecordRequest CopyRecord()
        {
            return new CRMContactProcessingPurpose.CRMContactProcessingPurposeCopyRecordRequest(this);
        }

        [Column("contid")]
        [Display(Name = "Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactID { get; set; }
        /// <summary>
        /// Marked obsolete as an error, so any use fails to compile, and NotMapped keeps it out of
        /// the table mapping; each underscore-named property below follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactID' instead.", true)]
        public virtual int _contid { get; set; }

        [Column("procprps")]
        [Display(Name = "Processing Purpose Code")]
        [OperaRequired(ErrorMessage = "Processing Purpose Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ProcessingPurposeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProcessingPurposeCode' instead.", true)]
        public virtual string _procprps { get; set; }

        /// <summary>
        /// Nullable, so a record can hold no review date even though the attribute marks the field
        /// as required.
        /// </summary>
        [Column("reviewdate")]
        [Display(Name = "Review Date")]
        [OperaRequired(ErrorMessage = "Review Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual Nullable<DateTime> ReviewDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReviewDate' instead.", true)]
        public virtual Nullable<DateTime> _reviewdate { get; set; }

        [Column("cnsntgdate")]
        [Display(Name = "Consent Given Date")]
        [OperaRequired(ErrorMessage = "Consent Given Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual Nullable<DateTime> ConsentGivenDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentGivenDate' instead.", true)]
        public virtual Nullable<DateTime> _cnsntgdate { get; set; }

        /// <summary>
        /// A plain int with no OperaRequired, unlike ConsentGivenRecordedByID just below.
        /// </summary>
        [Column("cnsntgby")]
        [Display(Name = "Consent Given By ID")]
        public virtual int ConsentGivenByID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentGivenByID' instead.", true)]
        public virtual int _cnsntgby { get; set; }

        [Column("cnsntgrec")]
        [Display(Name = "Consent Given Recorded ID")]
        [OperaRequired(ErrorMessage = "Consent Given Recorded ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ConsentGivenRecordedByID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentGivenRecordedByID' instead.", true)]
        public virtual int _cnsntgrec { get; set; }

        /// <summary>
        /// The withdrawn date and its two ID columns carry no OperaRequired, so a record with
        /// consent still in force can leave them null or 0.
        /// </summary>
        [Column("cnsntwdate")]
        [Display(Name = "Consent Withdrawn Date")]
        public virtual Nullable<DateTime> ConsentWithdrawnDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentWithdrawnDate' instead.", true)]
        public virtual Nullable<DateTime> _cnsntwdate { get; set; }

        [Column("cnsntwby")]
        [Display(Name = "Consent Withdrawn By Id")]
        public virtual int ConsentWithdrawnByID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentWithdrawnByID' instead.", true)]
        public virtual int _cnsntwby { get; set; }

        [Column("cnsntwrec")]
        [Display(Name = "Consent Withdrawn Recorded ID")]
        public virtual int ConsentWithdrawnRecordedByID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConsentWithdrawnRecordedByID' instead.", true)]
        public virtual int _cnsntwrec { get; set; }

        /// <summary>
        /// Set to an empty string by SetDefaultValues; it sits beside the CRMGDPRSpecialCondition
        /// navigation property declared below.
        /// </summary>
        [Column("speccnd")]
        [Display(Name = "Special Condition")]
        public virtual string SpecialConditionCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SpecialConditionCode' instead.", true)]
        public virtual string _speccnd { get; set; }

        [Column("details")]
        [Display(Name = "Processing Purpose Details")]
        public virtual string Details { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Details' instead.", true)]
        public virtual string _details { get; set; }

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

        [Display(Name = "Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }

        /// <summary>
        /// Navigation properties are set neither by SetDefaultValues nor by Into.
        /// </summary>
        [Display(Name = "Special Condition")]
        public virtual CRMGDPRSpecialCondition CRMGDPRSpecialCondition { get; set; }
        [Display(Name = "Processing Purpose")]
        public virtual CRMGDPRProcessingPurpose CRMGDPRProcessingPurpose { get; set; }

        /// <summary>
        /// Computed from RecordStatus and not stored.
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

				// For example, RecordStatus 2 gives Deleted, while 0 or 5 gives UnknownType.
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
                // Only Active (1) and Deleted (2) change RecordStatus; Transaction and UnknownType
                // leave it untouched.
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


        /// <summary>
        /// Holds the source record and two field lists; both lists start empty, and an empty
        /// include list means every field in Fields is eligible.
        /// </summary>
        public class CRMContactProcessingPurposeCopyRecordRequest
        {
            private CRMContactProcessingPurpose ParentEntity { get; set; }
			private CRMContactProcessingPurpose TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public CRMContactProcessingPurposeCopyRecordRequest(CRMContactProcessingPurpose entity)
            {
				ParentEntity = entity;
            }

			/// <summary>
			/// Replaces any earlier include list instead of extending it. For example,
			/// WithFields(Details, ContactID) gives [ContactID, Details], with the required
			/// argument appended last.
			/// </summary>
			public CRMContactProcessingPurposeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list in the same way that WithFields does.
			/// </summary>
			public CRMContactProcessingPurposeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Each of the twelve Fields values has one guarded assignment, and a field is copied
			/// when it is absent from the exclude list and the include list is empty or contains
			/// it. For example, ExceptFields(RecordStatus) alone copies the other eleven, while
			/// WithFields(ContactID, Details).ExceptFields(Details) copies only ContactID.
			/// RecordId, RecordCreationDate, RecordLastModifiedDate and the navigation properties
			/// are never copied.
			/// </summary>
			public void Into(CRMContactProcessingPurpose template)
			{
				if (!ExcludedFields.Contains(Fields.ConsentGivenByID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentGivenByID))) template.ConsentGivenByID = ParentEntity.ConsentGivenByID;
				// Nullable dates are copied as they stand, so a null on the source overwrites a
				// value on the target.
				if (!ExcludedFields.Contains(Fields.ConsentGivenDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentGivenDate))) template.ConsentGivenDate = ParentEntity.ConsentGivenDate;
				if (!ExcludedFields.Contains(Fields.ConsentGivenRecordedByID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentGivenRecordedByID))) template.ConsentGivenRecordedByID = ParentEntity.ConsentGivenRecordedByID;
				if (!ExcludedFields.Contains(Fields.ConsentWithdrawnByID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentWithdrawnByID))) template.ConsentWithdrawnByID = ParentEntity.ConsentWithdrawnByID;
				if (!ExcludedFields.Contains(Fields.ConsentWithdrawnDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentWithdrawnDate))) template.ConsentWithdrawnDate = ParentEntity.ConsentWithdrawnDate;
				if (!ExcludedFields.Contains(Fields.ConsentWithdrawnRecordedByID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsentWithdrawnRecordedByID))) template.ConsentWithdrawnRecordedByID = ParentEntity.ConsentWithdrawnRecordedByID;
				if (!ExcludedFields.Contains(Fields.ContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactID))) template.ContactID = ParentEntity.ContactID;
				// String fields are assigned by reference, so a null on the source also reaches
				// the target.
				if (!ExcludedFields.Contains(Fields.Details) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Details))) template.Details = ParentEntity.Details;
				if (!ExcludedFields.Contains(Fields.ProcessingPurposeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessingPurposeCode))) template.ProcessingPurposeCode = ParentEntity.ProcessingPurposeCode;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.ReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReviewDate))) template.ReviewDate = ParentEntity.ReviewDate;
				if (!ExcludedFields.Contains(Fields.SpecialConditionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialConditionCode))) template.SpecialConditionCode = ParentEntity.SpecialConditionCode;
			}

			/// <summary>
			/// ParentContext must be a Context.CompanyDatabase, or the cast throws
			/// InvalidCastException. With no context, the bare constructor gives an instance
			/// without defaults, RecordId or context, and only the fields that Into copies get
			/// values.
			/// </summary>
			public CRMContactProcessingPurpose AsCRMContactProcessingPurpose()
			{
				CRMContactProcessingPurpose instance;
				if (ParentEntity.ParentContext != null)
					instance = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContactProcessingPurpose(false, true);
				else
					instance = new CRMContactProcessingPurpose();

				Into(instance);

				return instance;
			}
		}

		/// <summary>
		/// Lists the twelve columns that Into can copy, in the same order Into applies them; the
		/// creation and modification dates are not listed.
		/// </summary>
		public enum Fields
		{
			ConsentGivenByID,
			ConsentGivenDate,
			ConsentGivenRecordedByID,
			ConsentWithdrawnByID,
			ConsentWithdrawnDate,
			ConsentWithdrawnRecordedByID,
			ContactID,
			Details,
			ProcessingPurposeCode,
			RecordStatus,
			ReviewDate,
			SpecialConditionCode,
		}
	}
}
