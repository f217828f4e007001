/*
 * Maps rows of the frwnml table to a model with typed columns, plus audit dates and a record
 * state. A constructor overload can fill default values and assign a new record id. CopyRecord
 * starts a fluent copy request: WithFields and ExceptFields narrow which columns are copied, and
 * Into or AsPayrollNationalMinimumAndLivingWageBand writes them onto another instance. Each
 * underscore-named property carries Obsolete with error set to true, so any use of it fails to
 * compile and only the PascalCase property can be used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The instance GetTableName, the static GetDatabaseTableName and this attribute all give the
    /// same table name, so changing one without the others makes them disagree.
    /// </summary>
    [Table("frwnml")]
    public class PayrollNationalMinimumAndLivingWageBand : CoreModelClass
    {
        public override string GetTableName()
        {
            return "frwnml";
        }

        public static string GetDatabaseTableName()
        {
            return "frwnml";
        }

        public PayrollNationalMinimumAndLivingWageBand()
        {
        }

        /// <summary>
        /// Defaults are applied before the new id, and the stored context is what
        /// AsPayrollNationalMinimumAndLivingWageBand later uses to build copies.
        /// </summary>
        public PayrollNationalMinimumAndLivingWageBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Only the two strings get empty values instead of null; WmwDtfr stays null and the
        /// decimals stay 0. RecordStatus 1 reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            WmwType = "";
            WmwDesc = "";

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a fresh request bound to this instance on every call; nothing is copied until
        /// Into or AsPayrollNationalMinimumAndLivingWageBand runs.
        /// </summary>
        public PayrollNationalMinimumAndLivingWageBand.PayrollNationalMinimumAndLivingWageBandCopyRecordRequest CopyRecord()
        {
            return new PayrollNationalMinimumAndLivingWageBand.PayrollNationalMinimumAndLivingWageBandCopyRecordRequest(this);
        }

        [Column("wmw_dtfr")]
        [Display(Name = "Wmw_dtfr")]

        public virtual DateTime? WmwDtfr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwDtfr' instead.", true)]
        public virtual DateTime? _wmw_dtfr { get; set; }

        /// <summary>
        /// The decimal Range check rejects values below -9 or above 99, so 100 fails while -9 and
        /// 99 pass.
        /// </summary>
        [Column("wmw_fromag")]
        [Display(Name = "Wmw_fromag")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WmwFromag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwFromag' instead.", true)]
        public virtual decimal _wmw_fromag { get; set; }

        [Column("wmw_toag")]
        [Display(Name = "Wmw_toag")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WmwToag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwToag' instead.", true)]
        public virtual decimal _wmw_toag { get; set; }

        [Column("wmw_type")]
        [Display(Name = "Wmw_type")]

        public virtual string WmwType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwType' instead.", true)]
        public virtual string _wmw_type { get; set; }

        [Column("wmw_desc")]
        [Display(Name = "Wmw_desc")]

        public virtual string WmwDesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwDesc' instead.", true)]
        public virtual string _wmw_desc { get; set; }

        /// <summary>
        /// Here the allowed range is 0 to 9.
        /// </summary>
        [Column("wmw_status")]
        [Display(Name = "Wmw_status")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WmwStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WmwStatus' instead.", true)]
        public virtual decimal _wmw_status { get; set; }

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

        /// <summary>
        /// Translates the stored short: 1 gives Active, 2 Deleted, 3 Transaction, and any other
        /// value, such as 0, gives UnknownType.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                if (RecordStatus == active) return RecordStatusTypes.Active;
                if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so a record at 1 stays Active.
            set
            {
                switch  (value)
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

        public class PayrollNationalMinimumAndLivingWageBandCopyRecordRequest
        {
            private PayrollNationalMinimumAndLivingWageBand ParentEntity { get; set; }
            private PayrollNationalMinimumAndLivingWageBand TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is copied, which is why both lists start
            /// empty and never null.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollNationalMinimumAndLivingWageBandCopyRecordRequest(PayrollNationalMinimumAndLivingWageBand entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The required first
            /// argument is appended after the rest, so WithFields(WmwType, WmwDesc) stores
            /// [WmwDesc, WmwType].
            /// </summary>
            public PayrollNationalMinimumAndLivingWageBand.PayrollNationalMinimumAndLivingWageBandCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces the earlier list, and in Into an excluded field is skipped even if it
            /// is included.
            /// </summary>
            public PayrollNationalMinimumAndLivingWageBand.PayrollNationalMinimumAndLivingWageBandCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A column is copied when it is not excluded and the include list is empty or names
            /// it. For example, WithFields(WmwDesc, WmwType).ExceptFields(WmwType) copies only
            /// WmwDesc. RecordId and both audit dates are never copied.
            /// </summary>
            public void Into(PayrollNationalMinimumAndLivingWageBand template)
            {
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WmwDesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwDesc))) template.WmwDesc = ParentEntity.WmwDesc;
                if (!ExcludedFields.Contains(Fields.WmwDtfr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwDtfr))) template.WmwDtfr = ParentEntity.WmwDtfr;
                if (!ExcludedFields.Contains(Fields.WmwFromag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwFromag))) template.WmwFromag = ParentEntity.WmwFromag;
                if (!ExcludedFields.Contains(Fields.WmwStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwStatus))) template.WmwStatus = ParentEntity.WmwStatus;
                if (!ExcludedFields.Contains(Fields.WmwToag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwToag))) template.WmwToag = ParentEntity.WmwToag;
                if (!ExcludedFields.Contains(Fields.WmwType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WmwType))) template.WmwType = ParentEntity.WmwType;

            }
                        
            /// <summary>
            /// With a context, the target comes from the context's factory called with false and
            /// true. Without one, the parameterless constructor sets nothing, so the copied columns
            /// are the only values this path assigns.
            /// </summary>
            public PayrollNationalMinimumAndLivingWageBand AsPayrollNationalMinimumAndLivingWageBand()
            {
                var template = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollNationalMinimumAndLivingWageBand(false, true) : new PayrollNationalMinimumAndLivingWageBand();
                Into(template);

                return template;
            }

        }

        
        /// <summary>
        /// Lists each column the copy request can select. RecordStatus is 0 and the rest follow in
        /// order, so WmwType is 6.
        /// </summary>
        public enum Fields
        {
            RecordStatus = 0,
            WmwDesc,
            WmwDtfr,
            WmwFromag,
            WmwStatus,
            WmwToag,
            WmwType,
        }

    }
}
