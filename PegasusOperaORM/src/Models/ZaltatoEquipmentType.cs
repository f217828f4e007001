/*
 * Maps equipment type records to the dmeqtype table: a code, a description, creation and
 * modification dates and a short status number. Instances are built bare or through the
 * context-taking constructor, which stores the context and can then fill defaults and assign a
 * record id. CopyRecord opens a request bound to the source entity; WithFields and ExceptFields
 * narrow which fields move, and Into or AsZaltatoEquipmentType apply it. RecordStatusType
 * translates the stored status number to and from RecordStatusTypes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
#region DataEntity

    /// <summary>
    /// Database Data Entity Object for the 'dmeqtype' table which is used to store 'Equipment Type' records.
   /// </summary>
    [Table("dmeqtype")]
    public class ZaltatoEquipmentType : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmeqtype";
        }

        public static string GetDatabaseTableName()
        {
            return "dmeqtype";
        }

        /// <summary>
        /// Leaves every property at its type default: null strings, DateTime.MinValue dates and
        /// RecordStatus 0, which RecordStatusType reports as UnknownType.
        /// </summary>
        public ZaltatoEquipmentType() { }

        /// <summary>
        /// The context is stored before either optional step, so a copy request made from this
        /// instance later builds its result through that context; with both flags false nothing
        /// else is set.
        /// </summary>
        public ZaltatoEquipmentType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            dmeqtypeCode = "";
            Descript = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public ZaltatoEquipmentTypeCopyRecordRequest CopyRecord()
        {
            return new ZaltatoEquipmentTypeCopyRecordRequest(this);
        }

        /// <summary>
        /// Only these three values can be copied; the two dates and RecordId have no entry, so a
        /// copy request never changes them on the target.
        /// </summary>
        public enum Fields
        {
            Descript,
            dmeqtypeCode,
            RecordStatus,
        }

    public class ZaltatoEquipmentTypeCopyRecordRequest
    {
        private ZaltatoEquipmentType ParentEntity { get; set; }
        private ZaltatoEquipmentType TemplateSalesAccount { get; set; }
        private List<ZaltatoEquipmentType.Fields> IncludedFields { get; set; } = new List<ZaltatoEquipmentType.Fields>();
        private List<ZaltatoEquipmentType.Fields> ExcludedFields { get; set; } = new List<ZaltatoEquipmentType.Fields>();

        public ZaltatoEquipmentTypeCopyRecordRequest(ZaltatoEquipmentType entity)
        {
            ParentEntity = entity;
        }

        /// <summary>
        /// Replaces the include list rather than adding to it, so WithFields(Descript) followed by
        /// WithFields(RecordStatus) keeps only RecordStatus. The required first parameter means the
        /// list is never empty afterwards, and the same request is returned for chaining.
        /// </summary>
        public ZaltatoEquipmentType.ZaltatoEquipmentTypeCopyRecordRequest WithFields(ZaltatoEquipmentType.Fields field, params ZaltatoEquipmentType.Fields[] fields)
        {
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);
            return this;
        }

        public ZaltatoEquipmentType.ZaltatoEquipmentTypeCopyRecordRequest ExceptFields(ZaltatoEquipmentType.Fields field, params ZaltatoEquipmentType.Fields[] fields)
        {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);
            return this;
        }

        /// <summary>
        /// Each field is copied when it is not excluded and either the include list is empty or
        /// names it; a field that fails keeps the target's current value. For example,
        /// WithFields(Descript, RecordStatus).ExceptFields(RecordStatus) copies Descript alone. A
        /// null target throws only once some field passes the test.
        /// </summary>
        public void Into(ZaltatoEquipmentType template)
        {
            if (!ExcludedFields.Contains(ZaltatoEquipmentType.Fields.Descript) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoEquipmentType.Fields.Descript)))
                template.Descript = ParentEntity.Descript;

            if (!ExcludedFields.Contains(ZaltatoEquipmentType.Fields.dmeqtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoEquipmentType.Fields.dmeqtypeCode)))
                template.dmeqtypeCode = ParentEntity.dmeqtypeCode;

            if (!ExcludedFields.Contains(ZaltatoEquipmentType.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoEquipmentType.Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;

        }

        /// <summary>
        /// The target comes from the source's context via GetNewZaltatoEquipmentType(false, true)
        /// when one is set, otherwise from the bare constructor; Into then overlays the selected
        /// fields, so anything not copied keeps what the new instance started with.
        /// </summary>
        public ZaltatoEquipmentType AsZaltatoEquipmentType()
        {
            ZaltatoEquipmentType result;

            if (ParentEntity.ParentContext != null)
                result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoEquipmentType(false, true);
            else
                result = new ZaltatoEquipmentType();

            Into(result);

            return result;
        }
    }


#endregion DataEntity

        #region Company


        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmeqtypeCode { get; set; }

        /// <summary>
        /// The true argument to Obsolete makes any use a compile error and NotMapped keeps it out
        /// of the table mapping, so it only steers callers to dmeqtypeCode; the other underscore
        /// properties below work the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmeqtypeCode' instead.", true)]
        public virtual string _code { get; set; }

        [Column("descript")]
        [Display(Name = "Descript")]
        public virtual string Descript { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Descript' instead.", true)]
        public virtual string _descript { get; set; }

        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
        [Display(Name = "Date created")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
        [Display(Name = "State")]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {

                // Values 1, 2 and 3 map to Active, Deleted and Transaction; anything else, such as
                // the 0 of a bare instance, yields UnknownType.
                short activeValue = 1;
                short deletedValue = 2;
                short transactionValue = 3;

                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue)
                    return RecordStatusTypes.Transaction;

                // unknown type
                return RecordStatusTypes.UnknownType;

            }
            // Only Active and Deleted write RecordStatus, as 1 and 2; any other value matches no
            // case, so RecordStatus keeps its previous number.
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
                }
            }
        }

        #endregion Company
    }
}
