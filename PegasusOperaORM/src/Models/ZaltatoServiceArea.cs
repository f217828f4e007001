/*
 * Maps one row of the dmengarea table, linking a contact id to an area code, to a model object.
 * The constructors create records bound or unbound to a company database context, optionally with
 * defaults and a new record id. The nested copy request copies a chosen subset of the three Fields
 * members into another record or into a new one. The state column is also exposed as a status enum
 * through RecordStatusType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Must stay the same as the value GetTableName and GetDatabaseTableName return.
    /// </summary>
    [Table("dmengarea")]
    public class ZaltatoServiceArea : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
      
        public override String GetTableName()
        {
            return "dmengarea";
        }

        public static String GetDatabaseTableName()
        {
            return "dmengarea";
        }

        /// <summary>
        /// No defaults and no context: AreaCode is null and RecordStatus is 0, which
        /// RecordStatusType reports as UnknownType.
        /// </summary>
        public ZaltatoServiceArea()
        {

        }

        public ZaltatoServiceArea(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;

            // SetDefaultValues is applied before SetNewRecordId, and each runs only when its flag
            // is true.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        public void SetDefaultValues()
        {
      
            // dmengareaContactId is not defaulted and stays 0.
            this.AreaCode = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // State 1 reads back as Active through RecordStatusType.
            this.RecordStatus = 1;

        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #region Copy Record

        /// <summary>
        /// Fluent copy: choose fields, then call Into or AsZaltatoServiceArea.
        /// </summary>
        public ZaltatoServiceAreaCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceAreaCopyRecordRequest(this);
        }

        public class ZaltatoServiceAreaCopyRecordRequest
        {
            private ZaltatoServiceArea ParentEntity { get; set; }
            private ZaltatoServiceArea TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServiceAreaCopyRecordRequest(ZaltatoServiceArea entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call starts a fresh include list from the given fields, so only the last
            /// WithFields call counts.
            /// </summary>
            public ZaltatoServiceAreaCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Exclusions are replaced the same way; in Into, an exclusion overrides any inclusion
            /// of the same field.
            /// </summary>
            public ZaltatoServiceAreaCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies AreaCode, dmengareaContactId and RecordStatus according to the lists: all
            /// three when both lists are empty, only AreaCode after WithFields(AreaCode), and only
            /// the other two after ExceptFields(AreaCode). RecordId and the date stamps are outside
            /// Fields and stay as the target had them.
            /// </summary>
            public void Into(ZaltatoServiceArea template)
            {
                if (!this.ExcludedFields.Contains(Fields.AreaCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AreaCode)))
                    template.AreaCode = this.ParentEntity.AreaCode;

                if (!this.ExcludedFields.Contains(Fields.dmengareaContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmengareaContactId)))
                    template.dmengareaContactId = this.ParentEntity.dmengareaContactId;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;


            }

            /// <summary>
            /// Chooses where the new record comes from: the source's context via
            /// GetNewZaltatoServiceArea(false, true) when it has one, or else the parameterless
            /// constructor, with its dates at DateTime.MinValue. The lists then apply through Into.
            /// </summary>
            public ZaltatoServiceArea AsZaltatoServiceArea()
            {
                ZaltatoServiceArea template;

                if (this.ParentEntity.ParentContext != null)
                    template = ((Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceArea(false, true);
                else
                    template = new ZaltatoServiceArea();

                this.Into(template);

                return template;
            }
        }

        #endregion



        #region Entity Fields

        /// <summary>
        /// Adding a copyable property needs both a member here and a matching test in Into.
        /// </summary>
        public enum Fields
        {
            AreaCode,
            dmengareaContactId,
            RecordStatus
        }

        #endregion

        #region Properties

        [Column("contid")]
        [Display(Name = "Contact Id")]
        public virtual int dmengareaContactId { get; set; }

        /// <summary>
        /// Referencing it is a compile error because the Obsolete error flag is true, and NotMapped
        /// keeps it off the table; the other underscore properties work the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmengareaContactId' instead.", true)]
        public virtual int _contid { get; set; }


        [Column("code")]
        [Display(Name = "Area Code")]
        public virtual string AreaCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AreaCode' instead.", true)]
        public virtual string _code { get; set; }


        [Column("datecreated")]
        [Display(Name = "Date created")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        [Column("state")]
        [Display(Name = "State")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// Not stored: computed from RecordStatus, with 1, 2 and 3 read as Active, Deleted and
        /// Transaction and all other values as UnknownType.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]

        public Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
            get
            {
                const short RECORD_ACTIVE = 1;
                const short RECORD_DELETED = 2;
                const short RECORD_TRANSACTION = 3;

                if (this.RecordStatus == RECORD_ACTIVE)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (this.RecordStatus == RECORD_DELETED)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (this.RecordStatus == RECORD_TRANSACTION)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus, to 1 and 2; assigning Transaction or
            // UnknownType leaves it as it was.
            set
            {
                switch (value)
                {
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


        #endregion



    }
}
