/*
 * Maps a row of the frwsspt table to an entity with three decimal columns, WsNumber, WsSsprt and
 * WsSsprg, plus the shared date and state columns. Instances are created bare or tied to a
 * SystemDatabase, with optional defaults and a new RecordId. CopyRecord returns a request object
 * whose include and exclude filters decide which of the four Fields values reach the target. Into
 * applies those values to an existing record, and AsPayrollSSPRateBand applies them to a new one.
 * RecordStatusType translates the numeric state to and from RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Keep this attribute in step with the literal returned by GetTableName and
    /// GetDatabaseTableName.
    /// </summary>
    [Table("frwsspt")]
    public  class PayrollSSPRateBand : CoreModelClass
    {
        public override string GetTableName()
        {
            return "frwsspt";
        }

        public static string GetDatabaseTableName()
        {
            return "frwsspt";
        }

        public PayrollSSPRateBand()
        {
        
        }

        /// <summary>
        /// Either flag may be false; that step is then skipped and its properties keep their type
        /// defaults.
        /// </summary>
        public PayrollSSPRateBand(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // The three decimal columns are not touched, so after defaults they stay at 0; only
            // the dates and the state (1, Active) are filled.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1; 
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public PayrollSSPRateBandCopyRecordRequest CopyRecord()
        {
            // A new request is returned on every call, so filters chosen for one copy never carry
            // into the next.
            return new PayrollSSPRateBandCopyRecordRequest(this);
        }

        public class PayrollSSPRateBandCopyRecordRequest
        {
            private  PayrollSSPRateBand ParentEntity { get; set; }
            private  PayrollSSPRateBand TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollSSPRateBandCopyRecordRequest(PayrollSSPRateBand entity)
            {
                ParentEntity = entity;
            }

            public PayrollSSPRateBandCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // A fresh list is built from the params array and then the first argument is
                // added. Calling WithFields twice therefore keeps only the fields from the second
                // call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public PayrollSSPRateBandCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // For example, ExceptFields(WsSsprt) on its own copies RecordStatus, WsNumber and
                // WsSsprg.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(PayrollSSPRateBand template)
            {
                // With WithFields(WsNumber) the include list is not empty, so only WsNumber is
                // written and the template keeps its own status and rates.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WsNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WsNumber))) template.WsNumber = ParentEntity.WsNumber;
                if (!ExcludedFields.Contains(Fields.WsSsprg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WsSsprg))) template.WsSsprg = ParentEntity.WsSsprg;
                if (!ExcludedFields.Contains(Fields.WsSsprt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WsSsprt))) template.WsSsprt = ParentEntity.WsSsprt;
            }

            public PayrollSSPRateBand AsPayrollSSPRateBand()
            {
                // The context-created entity is requested with arguments false and true; a record
                // with no context gets the bare constructor instead. Into runs afterwards and
                // overwrites only the selected fields.
                PayrollSSPRateBand entity = ParentEntity.ParentContext != null 
                    ? ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollSSPRateBand(false, true)
                    : new PayrollSSPRateBand();

                Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// RecordId and the two dates have no entry here, so the copy request cannot transfer them.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
            WsNumber,
            WsSsprg,
            WsSsprt 
        }

        [Column("ws_number")]
        [Display(Name = "Ws_number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WsNumber { get; set; }

        /// <summary>
        /// Error-level obsolete alias of WsNumber: referencing it stops compilation, and it is not
        /// mapped to any column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WsNumber' instead.", true)]
        public virtual decimal _ws_number { get; set; }

        [Column("ws_ssprt")]
        [Display(Name = "Ws_ssprt")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WsSsprt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WsSsprt' instead.", true)]
        public virtual decimal _ws_ssprt { get; set; }

        [Column("ws_ssprg")]
        [Display(Name = "Ws_ssprg")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WsSsprg { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WsSsprg' instead.", true)]
        public virtual decimal _ws_ssprg { get; set; }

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

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local constants give the stored codes 1, 2 and 3 for the three known states; any
                // other short maps to UnknownType.
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                if (RecordStatus == active) return RecordStatusTypes.Active;
                if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }

            set
            {
                // The switch has no default branch, so values other than Active and Deleted are
                // ignored silently.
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
    }
}
