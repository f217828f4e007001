/*
 * Maps rows of the dauth table, which pair a department code with an individual code and a decimal
 * Limit, to POPAuthority records. The context-taking constructor can fill defaults and then a new
 * RecordId. CopyRecord starts a filtered clone in which WithFields and ExceptFields choose among
 * the Fields members and Into or AsPOPAuthority writes them to a target. RecordStatusType converts
 * the stored state number to and from RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The literal here must stay equal to the strings returned by the two table-name methods
    /// below.
    /// </summary>
    [Table("dauth")]
    [DebuggerDisplay("POPAuthority [POPPurchasingDepartmentCode={POPPurchasingDepartmentCode}, IndividualCode={IndividualCode}]")]
    public class POPAuthority : CoreModelClass
    {
        #region Methods

        /// <summary>
        /// Returns the same name as the static GetDatabaseTableName and the Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "dauth";
        }

        public static string GetDatabaseTableName()
        {
            return "dauth";
        }

        public POPAuthority()
        {

        }

        /// <summary>
        /// Each flag is independent; defaults are set first, then the id, so neither step
        /// overwrites the other.
        /// </summary>
        public POPAuthority(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Limit is not assigned here, so a fresh record keeps the decimal default of 0. The two
        /// codes become empty strings, and state 1 maps to Active.
        /// </summary>
        public void SetDefaultValues()
        {
            POPPurchasingDepartmentCode = "";
            IndividualCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any RecordId already set, using the base class's NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion Methods

        #region Copy Conctructor 

        /// <summary>
        /// Copy builder holding the source record and the include and exclude filters that Into
        /// applies.
        /// </summary>
        public class POPAuthorityCopyRecordRequest
        {
            #region Properties

            private POPAuthority ParentEntity { get; set; }
            private POPAuthority TemplateSalesAccount { get; set; }

            /// <summary>
            /// While empty, Into treats every Fields member as included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Membership here vetoes copying regardless of the inclusion list.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion Properties

            #region Constructors

            public POPAuthorityCopyRecordRequest(POPAuthority entity)
            {
                ParentEntity = entity;
            }
            #endregion Constructors

            #region Methods

            /// <summary>
            /// A second call discards the first call's list instead of merging with it. Because one
            /// field is mandatory, the list can no longer be empty, so only the named fields are
            /// eligible.
            /// </summary>
            public POPAuthorityCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this overwrites any previous exclusion list, and duplicates are
            /// harmless because only Contains is used.
            /// </summary>
            public POPAuthorityCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line applies the same rule: copy only if the field is not excluded and is
            /// included or no inclusion list exists. Example: ExceptFields(Limit) copies
            /// IndividualCode, POPPurchasingDepartmentCode and RecordStatus but keeps the target's
            /// own Limit. RecordId and the audit dates are never copied.
            /// </summary>
            public void Into(POPAuthority template)
            {
                if (!ExcludedFields.Contains(Fields.IndividualCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IndividualCode))) template.IndividualCode = ParentEntity.IndividualCode;
                if (!ExcludedFields.Contains(Fields.Limit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Limit))) template.Limit = ParentEntity.Limit;
                if (!ExcludedFields.Contains(Fields.POPPurchasingDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.POPPurchasingDepartmentCode))) template.POPPurchasingDepartmentCode = ParentEntity.POPPurchasingDepartmentCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// When the source has a context, the target is obtained from
            /// CompanyDatabase.GetNewPOPAuthority(false, true), and the cast throws if the context
            /// is another type. Otherwise the bare constructor supplies a target whose uncopied
            /// fields stay at null or zero.
            /// </summary>
            public POPAuthority AsPOPAuthority()
            {
                var template = ParentEntity.ParentContext != null
                ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPAuthority(false, true)
                : new POPAuthority();

                Into(template);

                return template;
            }
            #endregion Methods
        }

        /// <summary>
        /// Names of the copyable columns. Adding a column to the copy needs an entry here and a
        /// line in Into.
        /// </summary>
        public enum Fields
        {
            IndividualCode,
            Limit,
            POPPurchasingDepartmentCode,
            RecordStatus,
        }

        /// <summary>
        /// Typical chain: source.CopyRecord().WithFields(Fields.Limit).Into(existing) copies only
        /// the limit onto an existing record.
        /// </summary>
        public POPAuthorityCopyRecordRequest CopyRecord() => new POPAuthorityCopyRecordRequest(this);
        #endregion Copy Conctructor

        #region Columns

        /// <summary>
        /// da_ddref
        /// </summary>
        [Column("da_ddref")]
        [Display(Name = "Department")]
        public virtual string POPPurchasingDepartmentCode { get; set; }


        /// <summary>
        /// Obsolete, use "POPPurchasingDepartmentCode" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'POPPurchasingDepartmentCode' instead.", true)]
        public virtual string _da_ddref { get; set; }


        /// <summary>
        /// da_dnref
        /// </summary>
        [Column("da_dnref")]
        [Display(Name = "Individual")]
        public virtual string IndividualCode { get; set; }


        /// <summary>
        /// Obsolete, use "IndividualCode" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'IndividualCode' instead.", true)]
        public virtual string _da_dnref { get; set; }


        /// <summary>
        /// da_amount
        /// </summary>
        [Column("da_amount")]
        [Display(Name = "Limit")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Limit { get; set; }


        /// <summary>
        /// Obsolete, use "Limit" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Limit' instead.", true)]
        public virtual decimal _da_amount { get; set; }


        /// <summary>
        /// datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordCreationDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordLastModifiedDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }


        /// <summary>
        /// Obsolete, use "RecordStatus" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        #endregion Columns

        #region Enums

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;
                // Any stored number other than 1, 2 or 3, such as the 0 left by the parameterless
                // constructor, reads as UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Transaction and UnknownType hit
                // default and leave the stored value as it was.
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

        #endregion Enums

    }
}
