/*
 * Maps rows of the bacsstyle table to SystemBacsStyle objects. Each object holds four decimal
 * identifiers bounded by Range attributes, five boolean flags, two character-set strings, and the
 * creation date, modification date and numeric state columns. The context-aware constructor can
 * fill defaults and a new RecordId. CopyRecord starts a fluent request that filters columns with
 * WithFields and ExceptFields, then copies them into an existing object with Into or a fresh one
 * with AsSystemBacsStyle. RecordStatusType converts between the stored state number and
 * RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    [Table("bacsstyle")]
    public class SystemBacsStyle : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute for callers holding a CoreModelClass
        /// reference; GetDatabaseTableName gives it without an instance.
        /// </summary>
        public override string GetTableName()
        {
            return "bacsstyle";
        }

        public static string GetDatabaseTableName()
        {
            return "bacsstyle";
        }

        public SystemBacsStyle() { }

        /// <summary>
        /// ParentContext is set first so that AsSystemBacsStyle on a copy request from this object
        /// goes through the context. Defaults are applied before the id.
        /// </summary>
        public SystemBacsStyle(Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Only the two strings, the timestamps and the state are set here. The four decimal
        /// identifiers stay 0 and the five flags stay false; 0 lies inside each -99 to 999 Range.
        /// </summary>
        public void SetDefaultValues()
        {
            ValidCharacterSet = "";
            ReplacementCharacters = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public SystemBacsStyleCopyRecordRequest CopyRecord()
        {
            return new SystemBacsStyleCopyRecordRequest(this);
        }

        /// <summary>
        /// The Range is checked by DataAnnotations validation, not by the setter. A value of 1000
        /// can be assigned and is reported only when the object is validated. The bounds are
        /// inclusive, so -99 and 999 pass, and the header, body and footer identifiers below carry
        /// the same bounds.
        /// </summary>
        [Column("styleid"), Display(Name = "BACS Style ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BacsStyleId { get; set; }

        /// <summary>
        /// Obsolete with error set to true makes any reference to this lowercase name fail to
        /// compile, and NotMapped keeps it out of the table mapping. The same pair follows each
        /// mapped column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BacsStyleId' instead.", true)]
        public virtual decimal _styleid { get; set; }

        [Column("hdrformid"), Display(Name = "BACS Header Format ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BacsHeaderFormatId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BacsHeaderFormatId' instead.", true)]
        public virtual decimal _hdrformid { get; set; }

        [Column("bodyformid"), Display(Name = "BACS Body Format ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BacsBodyFormatId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BacsBodyFormatId' instead.", true)]
        public virtual decimal _bodyformid { get; set; }

        [Column("footformid"), Display(Name = "BACS Footer Format ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BacsFooterFormatId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BacsFooterFormatId' instead.", true)]
        public virtual decimal _footformid { get; set; }

        /// <summary>
        /// These flags get no default assignment and no validation attribute, so a new object
        /// starts with all of them false.
        /// </summary>
        [Column("valuedate"), Display(Name = "Value Date required")]
        public virtual bool ValueDateRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ValueDateRequired' instead.", true)]
        public virtual bool _valuedate { get; set; }

        [Column("volid"), Display(Name = "Volume ID required")]
        public virtual bool VolumeIdRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VolumeIdRequired' instead.", true)]
        public virtual bool _volid { get; set; }

        [Column("authid"), Display(Name = "Authorisation ID required")]
        public virtual bool AuthorisationIdRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AuthorisationIdRequired' instead.", true)]
        public virtual bool _authid { get; set; }

        [Column("volno"), Display(Name = "Volume Number required")]
        public virtual bool VolumeNumberRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VolumeNumberRequired' instead.", true)]
        public virtual bool _volno { get; set; }

        [Column("validchr"), Display(Name = "Valid Character Set")]
        public virtual string ValidCharacterSet { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ValidCharacterSet' instead.", true)]
        public virtual string _validchr { get; set; }

        [Column("currencypr"), Display(Name = "Currency Prompt Required")]
        public virtual bool CurrencyPromptRequired { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CurrencyPromptRequired' instead.", true)]
        public virtual bool _currencypr { get; set; }

        [Column("replacechr"), Display(Name = "Replacement Characters")]
        public virtual string ReplacementCharacters { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReplacementCharacters' instead.", true)]
        public virtual string _replacechr { get; set; }

        /// <summary>
        /// The parameterless constructor leaves both dates at DateTime's default value. They carry
        /// real timestamps only after SetDefaultValues or an explicit assignment.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// The getter maps state 1 to Active, 2 to Deleted and 3 to Transaction. Any other number,
        /// such as 0 on an object built without defaults, gives UnknownType.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short statusActive = 1;
                short statusDeleted = 2;
                short statusTransaction = 3;
                if (RecordStatus == statusActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == statusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == statusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted write a number. Setting Transaction or UnknownType
                // changes nothing, so a stored 1 still reads back as Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the source entity plus an inclusion list and an exclusion list. Both lists start
        /// empty, which means copy everything.
        /// </summary>
        public class SystemBacsStyleCopyRecordRequest
        {
            private SystemBacsStyle ParentEntity { get; set; }
            private SystemBacsStyle TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemBacsStyleCopyRecordRequest(SystemBacsStyle entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than merging into it. The extra field is
            /// appended after the params array, but order does not matter because Into only tests
            /// membership.
            /// </summary>
            public SystemBacsStyleCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces rather than merges: ExceptFields(BacsStyleId) followed by
            /// ExceptFields(RecordStatus) excludes only RecordStatus.
            /// </summary>
            public SystemBacsStyleCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Tests the twelve fields one by one, each with its own block, so a filtered copy
            /// leaves the target's other columns as they were. Example: after
            /// WithFields(BacsStyleId, BacsBodyFormatId) with no exclusions, only those two
            /// decimals are copied, and the flags, strings and state keep the target's values.
            /// RecordId and both dates are never copied.
            /// </summary>
            public void Into(SystemBacsStyle template)
            {
                if (
                        !ExcludedFields.Contains(Fields.AuthorisationIdRequired)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.AuthorisationIdRequired))
                        )
                    template.AuthorisationIdRequired = ParentEntity.AuthorisationIdRequired;
                if (
                        !ExcludedFields.Contains(Fields.BacsBodyFormatId)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.BacsBodyFormatId))
                        )
                    template.BacsBodyFormatId = ParentEntity.BacsBodyFormatId;
                if (
                        !ExcludedFields.Contains(Fields.BacsFooterFormatId)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.BacsFooterFormatId))
                        )
                    template.BacsFooterFormatId = ParentEntity.BacsFooterFormatId;
                if (
                        !ExcludedFields.Contains(Fields.BacsHeaderFormatId)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.BacsHeaderFormatId))
                        )
                    template.BacsHeaderFormatId = ParentEntity.BacsHeaderFormatId;
                // The style identifier is copied along with everything else by default. A plain
                // AsSystemBacsStyle therefore yields a new record with the same styleid unless
                // ExceptFields(BacsStyleId) is used.
                if (
                        !ExcludedFields.Contains(Fields.BacsStyleId)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.BacsStyleId))
                        )
                    template.BacsStyleId = ParentEntity.BacsStyleId;
                if (
                        !ExcludedFields.Contains(Fields.CurrencyPromptRequired)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.CurrencyPromptRequired))
                        )
                    template.CurrencyPromptRequired = ParentEntity.CurrencyPromptRequired;
                // The state number is copied as stored, including 3, which the RecordStatusType
                // setter cannot produce.
                if (
                        !ExcludedFields.Contains(Fields.RecordStatus)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.RecordStatus))
                        )
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (
                        !ExcludedFields.Contains(Fields.ReplacementCharacters)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.ReplacementCharacters))
                        )
                    template.ReplacementCharacters = ParentEntity.ReplacementCharacters;
                if (
                        !ExcludedFields.Contains(Fields.ValidCharacterSet)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.ValidCharacterSet))
                        )
                    template.ValidCharacterSet = ParentEntity.ValidCharacterSet;
                if (
                        !ExcludedFields.Contains(Fields.ValueDateRequired)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.ValueDateRequired))
                        )
                    template.ValueDateRequired = ParentEntity.ValueDateRequired;
                if (
                        !ExcludedFields.Contains(Fields.VolumeIdRequired)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.VolumeIdRequired))
                        )
                    template.VolumeIdRequired = ParentEntity.VolumeIdRequired;
                if (
                        !ExcludedFields.Contains(Fields.VolumeNumberRequired)
                        &&
                        (IncludedFields.Count == 0 ||
                        IncludedFields.Contains(Fields.VolumeNumberRequired))
                        )
                    template.VolumeNumberRequired = ParentEntity.VolumeNumberRequired;
            }
            /// <summary>
            /// With a context, the target comes from GetNewSystemBacsStyle(false, true) on the
            /// context cast to SystemDatabase. Without one, the parameterless constructor supplies
            /// a target with no defaults and no id before Into runs.
            /// </summary>
            public SystemBacsStyle AsSystemBacsStyle()
            {
                SystemBacsStyle result;
                if (ParentEntity.ParentContext != null)
                    result = ((Context.SystemDatabase)ParentEntity.ParentContext).GetNewSystemBacsStyle(false, true);
                else
                    result = new SystemBacsStyle();
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Each member gates exactly one block in Into, so a property without a member here is
        /// never copied.
        /// </summary>
        public enum Fields  // Names of the fields within this Model entity class
        {
            AuthorisationIdRequired,  // authid
            BacsBodyFormatId,  // bodyformid
            BacsFooterFormatId,  // footformid
            BacsHeaderFormatId,  // hdrformid
            BacsStyleId,  // styleid
            CurrencyPromptRequired,  // currencypr
            RecordStatus,  // state
            ReplacementCharacters,  // replacechr
            ValidCharacterSet,  // validchr
            ValueDateRequired,  // valuedate
            VolumeIdRequired,  // volid
            VolumeNumberRequired,  // volno
        }
    }
}
