/*
 * Maps one row of the njmemo table to an entity holding a journal number, memo text, two image
 * strings, a binary-image flag, two audit dates and a numeric state. New records come from the
 * context-taking constructor, which can fill defaults and then assign a RecordId. CopyRecord
 * starts a fluent copy: WithFields or ExceptFields narrow the set of Fields, then Into copies onto
 * an existing instance or AsNominalJournalMemo builds a new one. RecordStatusType converts the
 * short state column to and from the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("njmemo")]
    [System.Diagnostics.DebuggerDisplay("NominalJournalMemo [JournalNumber={JournalNumber}]")]
    public class NominalJournalMemo : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as GetDatabaseTableName and the Table attribute; all three need
        /// changing together.
        /// </summary>
        public override string GetTableName()
        {
            return "njmemo";
        }

        /// <summary>
        /// Static so the table name is available without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "njmemo";
        }

        /// <summary>
        /// Sets nothing itself and leaves ParentContext unset; used by AsNominalJournalMemo when
        /// the source has no context.
        /// </summary>
        public NominalJournalMemo()
        {
        }


        /// <summary>
        /// The context is kept so copies of this record can ask it for a new instance; the two
        /// flags work independently.
        /// </summary>
        public NominalJournalMemo(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// The three text columns get empty strings instead of null. JournalNumber and BinaryImage
        /// are not set, so they stay at 0 and false.
        /// </summary>
        public void SetDefaultValues()
        {
            JournalMemo = "";
            JournalReportImage = "";
            TextImage = "";

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 reads back through RecordStatusType as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Id comes from the base class NewId(); separate from SetDefaultValues so either can run
        /// alone.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = this.NewId();
        }

        /// <summary>
        /// The source values are read only when Into or AsNominalJournalMemo runs, so later edits
        /// to this record are still picked up.
        /// </summary>
        public NominalJournalMemoCopyRecordRequest CopyRecord()
        {
            return new NominalJournalMemoCopyRecordRequest(this);
        }

        public class NominalJournalMemoCopyRecordRequest
        {
            private NominalJournalMemo ParentEntity { get; set; }
            private NominalJournalMemo TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// Empty include list means all fields qualify; a field in the exclusion list is
            /// skipped even when also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalJournalMemoCopyRecordRequest(NominalJournalMemo entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than extending it. The mandatory first
            /// argument keeps the list non-empty, e.g. WithFields(JournalMemo) copies only the
            /// memo.
            /// </summary>
            public NominalJournalMemoCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list; combine several fields in one call rather than
            /// chaining calls.
            /// </summary>
            public NominalJournalMemoCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Checks each of the six Fields and copies the matching property when allowed. Audit
            /// dates, RecordId and ParentContext are never copied. Example:
            /// WithFields(JournalNumber, TextImage) plus ExceptFields(TextImage) copies only
            /// JournalNumber, because exclusion is tested first.
            /// </summary>
            public void Into(NominalJournalMemo template)
            {
                if (!ExcludedFields.Contains(Fields.BinaryImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinaryImage)))
                    template.BinaryImage = ParentEntity.BinaryImage;
                if (!ExcludedFields.Contains(Fields.JournalMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalMemo)))
                    template.JournalMemo = ParentEntity.JournalMemo;
                if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber)))
                    template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(Fields.JournalReportImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalReportImage)))
                    template.JournalReportImage = ParentEntity.JournalReportImage;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TextImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextImage)))
                    template.TextImage = ParentEntity.TextImage;
            }

            /// <summary>
            /// With a context the new record comes from the context, uninitialised but with a
            /// record id; otherwise a bare instance is used. Fields not copied keep that instance's
            /// values.
            /// </summary>
            public NominalJournalMemo AsNominalJournalMemo()
            {
                NominalJournalMemo copyRecord;

                // The object cast makes this a plain reference check, ignoring any == overload on
                // the context type.
                if ((object)ParentEntity.ParentContext != null)
                    copyRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalJournalMemo(initialiseValues: false, initialiseRecordId: true);
                else
                    copyRecord = new NominalJournalMemo();
                Into(copyRecord);
                return copyRecord;
            }
        }

        /// <summary>
        /// One member per column Into can copy; adding one also needs a branch in Into.
        /// </summary>
        public enum Fields
        {
            BinaryImage,
            JournalMemo,
            JournalNumber,
            JournalReportImage,
            RecordStatus,
            TextImage,
        }


        /// <summary>
        /// Column nj_journal
        /// </summary>
        [Column("nj_journal")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber
        {
            // Range allows -9999999 to 99999999; a new record holds 0 until set, since
            // SetDefaultValues leaves it alone.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'nj_journal'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _nj_journal
        {
            // Obsolete with error set to true, so any compiled use fails; NotMapped keeps this
            // alias and the ones below out of the mapping.
            get; set;
        }


        /// <summary>
        /// Column nj_memo
        /// </summary>
        [Column("nj_memo")]
        [Display(Name = "Journal Memo")]
        public virtual string JournalMemo
        {
            get; set;
        }

        /// <summary>
        /// Collection item for column 'nj_memo'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalMemo' instead.", true)]
        public virtual string _nj_memo
        {
            get; set;
        }


        /// <summary>
        /// Column nj_image
        /// </summary>
        [Column("nj_image")]
        [Display(Name = "Journal Report Image")]
        public virtual string JournalReportImage
        {
            get; set;
        }

        /// <summary>
        /// Collection item for column 'nj_image'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalReportImage' instead.", true)]
        public virtual string _nj_image
        {
            get; set;
        }


        /// <summary>
        /// Column nj_txtrep
        /// </summary>
        [Column("nj_txtrep")]
        [Display(Name = "Text Image")]
        public virtual string TextImage
        {
            // Set to an empty string by SetDefaultValues and copied by Into unless filtered out.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'nj_txtrep'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TextImage' instead.", true)]
        public virtual string _nj_txtrep
        {
            get; set;
        }


        /// <summary>
        /// Column nj_binrep
        /// </summary>
        [Column("nj_binrep")]
        [Display(Name = "Binary Image")]
        public virtual bool BinaryImage
        {
            // Not defaulted, so it starts false on a new record.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'nj_binrep'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BinaryImage' instead.", true)]
        public virtual bool _nj_binrep
        {
            get; set;
        }


        /// <summary>
        /// Column datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            // Set by SetDefaultValues only; copies keep their own creation date.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'datecreated'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get; set;
        }


        /// <summary>
        /// Column datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            get; set;
        }

        /// <summary>
        /// Collection item for column 'datemodified'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get; set;
        }


        /// <summary>
        /// Column state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            // Raw state value read and written by RecordStatusType.
            get; set;
        }

        /// <summary>
        /// Collection item for column 'state'
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get; set;
        }


        /// <summary>
        /// Column state
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            // 1 gives Active, 2 Deleted, 3 Transaction, and any other value UnknownType; a record
            // from the parameterless constructor holds 0 and reads as UnknownType.
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short trans = 3;

                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == trans)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Writes only for Active (1) and Deleted (2); other enum values leave RecordStatus as
            // it was, so setting Transaction on a state-2 record still reads back as Deleted.
            set
            {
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
    }
}
