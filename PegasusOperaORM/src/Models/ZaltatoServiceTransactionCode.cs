/*
 * Maps one row of the "dmtran" table: a code, a description, creation and last-modified dates, and
 * a numeric status. The constructor can attach a company database context, fill default values and
 * assign a new record id. RecordStatusType converts between the raw status number and the
 * RecordStatusTypes enum. The nested copy request takes this entity as its source and copies code,
 * description and status into another entity, filtered by optional include and exclude lists of
 * Fields.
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
    /// Service Management Transaction Code.
    /// </summary>
    [Table("dmtran")]
    public class ZaltatoServiceTransactionCode : CoreModelClass
    {
        public override string GetTableName() { return "dmtran"; }
        public static string GetDatabaseTableName() { return "dmtran"; }

        #region Constructors

        public ZaltatoServiceTransactionCode() { }

        /// <summary>
        /// The context is stored before defaults or id are set, so SetDefaultValues and
        /// SetNewRecordId run with ParentContext already present.
        /// </summary>
        public ZaltatoServiceTransactionCode(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Status 1 makes a new record read back as Active through RecordStatusType; the dates come
        /// from two separate Now() calls.
        /// </summary>
        public void SetDefaultValues()
        {
            dmtranCode = "";
            dmtranDescription = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public ZaltatoServiceTransactionCodeCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceTransactionCodeCopyRecordRequest(this);
        }

        #endregion

        #region Fields

        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmtranCode { get; set; }
        /// <summary>
        /// Passing true to Obsolete makes any use of this property a compile error, and NotMapped
        /// keeps it out of the table mapping; the same holds for each underscore-named property
        /// below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmtranCode' instead.", true)]
        public virtual string _code { get; set; }


        [Column("descript")]
        [Display(Name = "Description")]
        public virtual string dmtranDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmtranDescription' instead.", true)]
        public virtual string _descript { get; set; }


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

        #endregion

        #region Computed Fields

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Status 1 gives Active, 2 gives Deleted and 3 gives Transaction; any other stored
            // number, such as 0 or 4, gives UnknownType.
            get
            {
                var _state0 = Convert.ToInt16(1);
                var _state1 = Convert.ToInt16(2);
                var _state2 = Convert.ToInt16(3);
                if (RecordStatus == _state0) return RecordStatusTypes.Active;
                else if (RecordStatus == _state1) return RecordStatusTypes.Deleted;
                else if (RecordStatus == _state2) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written; assigning Transaction or UnknownType
            // leaves RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        #endregion

        #region CopyRecord helper class

        /// <summary>
        /// This helper class will be used when user wants to copy data from an existing entity into another entity.
        /// </summary>
        public class ZaltatoServiceTransactionCodeCopyRecordRequest
        {
            private ZaltatoServiceTransactionCode ParentEntity { get; set; }
            private ZaltatoServiceTransactionCode TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServiceTransactionCodeCopyRecordRequest(ZaltatoServiceTransactionCode entity) { ParentEntity = entity; }

            /// <summary>
            /// Each call replaces the include list instead of extending it;
            /// WithFields(RecordStatus, dmtranCode) stores [dmtranCode, RecordStatus], and a later
            /// call drops both.
            /// </summary>
            public ZaltatoServiceTransactionCodeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the exclude list; an excluded field is skipped
            /// even if it is also included.
            /// </summary>
            public ZaltatoServiceTransactionCodeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies a field only if it is not excluded and the include list is empty or names it.
            /// With no lists, code, description and status are all copied; the dates and RecordId
            /// are never copied.
            /// </summary>
            public void Into(ZaltatoServiceTransactionCode template)
            {
                if (!ExcludedFields.Contains(Fields.dmtranCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmtranCode)))
                    template.dmtranCode = ParentEntity.dmtranCode;
                if (!ExcludedFields.Contains(Fields.dmtranDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmtranDescription)))
                    template.dmtranDescription = ParentEntity.dmtranDescription;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the new entity comes from the context's factory; without one, the
            /// parameterless constructor is used, which sets no defaults and no id. The fields are
            /// then copied from the source.
            /// </summary>
            public ZaltatoServiceTransactionCode AsZaltatoServiceTransactionCode()
            {
                var item = (ParentEntity.ParentContext != null) ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServiceTransactionCode(false, true) : new ZaltatoServiceTransactionCode();
                Into(item);
                return item;
            }
        }

        /// <summary>
        /// Names only the three properties the copy request can copy.
        /// </summary>
        public enum Fields
        {
            dmtranCode, dmtranDescription, RecordStatus, 
        }

        #endregion
    }
}
