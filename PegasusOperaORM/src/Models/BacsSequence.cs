/*
 * Maps one row of the bacsseq table, holding a bank code and a decimal sequence number beside the
 * shared created, modified and state columns. The context-aware constructor can fill defaults and
 * assign a new record id, while the parameterless one sets nothing. CopyRecord starts a fluent
 * request: WithFields and ExceptFields choose which of the three Fields members Into transfers to
 * another record, and AsBacsSequence creates that target itself. RecordStatusType converts the
 * numeric state column to and from the RecordStatusTypes enum.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("bacsseq")]
    public partial class BacsSequence : CoreModelClass
    {
        // Constructors start here
        public BacsSequence() {}

        /// <summary>
        /// The context is stored before either optional step, and a copy request made from this
        /// record later reads it. The two flags act independently, so passing false, false gives a
        /// blank record tied to the context.
        /// </summary>
        public BacsSequence(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Fills each column declared in this class: an empty bank code, sequence number 1, state 1
        /// (which reads back as Active), and both dates from separate Now() calls.
        /// </summary>
        public void SetDefaultValues()
        {
            #region Generic Non-Passable Default Values
            BankCode = "";
            BacsUniqueNumber = 1;
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            RecordStatus = 1;
            #endregion
        }

        public void SetNewRecordId() {
            RecordId = NewId();
        }

        /// <summary>
        /// The request holds this record as its source and copies nothing until Into or
        /// AsBacsSequence runs, so those calls copy the values the source holds at that time.
        /// </summary>
        public BacsSequenceCopyRecordRequest CopyRecord() {
            return new BacsSequenceCopyRecordRequest(this);
        }
 
        // Constructors end here

        public override string GetTableName() {
            return ("bacsseq");
        }

        /// <summary>
        /// Static twin of GetTableName for callers without an instance; both return the name in the
        /// Table attribute.
        /// </summary>
        public static string GetDatabaseTableName() {
            return "bacsseq";
        }

        [Column("bcs_bnkcde")]
        [Display(Name = "Bank Code")]
        public virtual String BankCode { get; set; }
        /// <summary>
        /// NotMapped keeps this alias out of the table, and the Obsolete error flag makes any use
        /// fail to compile, steering callers to BankCode; each underscore property below follows
        /// the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankCode' instead.", true)]
        public virtual String _bcs_bnkcde { get; set; }

        [Column("bcs_seqno")]
        [Display(Name = "Bacs Unique Number")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal BacsUniqueNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BacsUniqueNumber' instead.", true)]
        public virtual Decimal _bcs_seqno { get; set; }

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
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        // Computed columns start here
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction; any other stored value, such as
            // 0, reads as UnknownType.
            get
            {
                if (RecordStatus == 1) return RecordStatusTypes.Active;
                else if (RecordStatus == 2) return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write through; setting Transaction or UnknownType leaves
            // RecordStatus unchanged, so a record holding 3 keeps it.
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
                    default:
                        break;
                }
            }
        }
        // Computed columns end here

        public class BacsSequenceCopyRecordRequest
        {
            #region Private Members
            private BacsSequence ParentEntity { get; set; }
            private BacsSequence TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            #endregion

            #region Public Methods
            public BacsSequenceCopyRecordRequest(BacsSequence entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of merging. The required first argument is
            /// appended after the rest, so the list is never empty after a call, and its order does
            /// not matter because Into only tests membership.
            /// </summary>
            public BacsSequenceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the exclusion list in the same way; a second call discards the first call's
            /// fields.
            /// </summary>
            public BacsSequenceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either no include list exists or the
            /// list names it. Exclusion wins, so WithFields(BankCode).ExceptFields(BankCode) copies
            /// nothing, and ExceptFields(BankCode) alone copies BacsUniqueNumber and RecordStatus.
            /// RecordId and both dates are not copied.
            /// </summary>
            public void Into(BacsSequence template) {

                if (!this.ExcludedFields.Contains(Fields.BacsUniqueNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BacsUniqueNumber)))
                    template.BacsUniqueNumber = this.ParentEntity.BacsUniqueNumber;

                if (!this.ExcludedFields.Contains(Fields.BankCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BankCode)))
                    template.BankCode = this.ParentEntity.BankCode;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

            }

            /// <summary>
            /// With a context, the target comes from GetNewBacsSequence(false, true), and the cast
            /// throws if the context is not a CompanyDatabase. Without one, the bare constructor
            /// gives a record with no defaults, and Into then fills only the chosen fields.
            /// </summary>
            public BacsSequence AsBacsSequence() {
                var toReturn = (this.ParentEntity.ParentContext != null)
                    ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewBacsSequence(false, true)
                    : new BacsSequence();
                Into(toReturn);
                return toReturn;
            }
            #endregion
        }

        /// <summary>
        /// Lists the copyable columns; a new member is copied only once Into gains a guard for it.
        /// </summary>
        public enum Fields
        {
            BacsUniqueNumber,
            BankCode,
            RecordStatus,
        }
    }
}
