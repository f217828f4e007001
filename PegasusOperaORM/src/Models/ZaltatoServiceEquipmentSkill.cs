/*
 * Maps service equipment skill records to the dmeqskill table, pairing an integer equipment id
 * with a skill code alongside creation and modification dates and a status number. A
 * context-taking constructor stores the context, then optionally applies defaults and a new record
 * id in that order. CopyRecord returns a request that holds this entity as the source; its include
 * and exclude lists decide which of the three Fields values Into writes onto a target, and
 * AsZaltatoServiceEquipmentSkill creates that target first. RecordStatusType reads and writes the
 * status through RecordStatusTypes.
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
    /// Database Data Entity Object for the 'dmeqskill' table which is used to store 'Service Equipment Skill' records.
    /// </summary>
    [Table("dmeqskill")]
    public class ZaltatoServiceEquipmentSkill : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmeqskill";
        }

        public static string GetDatabaseTableName()
        {
            return "dmeqskill";
        }

        public ZaltatoServiceEquipmentSkill() { }

        /// <summary>
        /// Passing true for both flags gives a record with defaults and an id; passing false for
        /// both only attaches the context, leaving every field at its type default.
        /// </summary>
        public ZaltatoServiceEquipmentSkill(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// dmeqskillEquipmentId is not assigned here, so after defaults it stays 0 until a caller
        /// or a copy sets it; status 1 reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            dmeqskillSkillCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public ZaltatoServiceEquipmentSkillCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceEquipmentSkillCopyRecordRequest(this);
        }

        /// <summary>
        /// The dates and RecordId are missing from this list, so no copy request can move them; the
        /// target keeps its own.
        /// </summary>
        public enum Fields
        {
            dmeqskillEquipmentId,
            dmeqskillSkillCode,
            RecordStatus,
        }

    public class ZaltatoServiceEquipmentSkillCopyRecordRequest
    {
        private ZaltatoServiceEquipmentSkill ParentEntity { get; set; }
        private ZaltatoServiceEquipmentSkill TemplateSalesAccount { get; set; }
        private List<ZaltatoServiceEquipmentSkill.Fields> IncludedFields { get; set; } = new List<ZaltatoServiceEquipmentSkill.Fields>();
        private List<ZaltatoServiceEquipmentSkill.Fields> ExcludedFields { get; set; } = new List<ZaltatoServiceEquipmentSkill.Fields>();

        public ZaltatoServiceEquipmentSkillCopyRecordRequest(ZaltatoServiceEquipmentSkill entity)
        {
            ParentEntity = entity;
        }

        /// <summary>
        /// Each call discards the previous include list; WithFields(dmeqskillSkillCode) after
        /// WithFields(dmeqskillEquipmentId) copies only the skill code. The first parameter
        /// guarantees at least one entry, and the request itself is returned so calls can chain
        /// into Into.
        /// </summary>
        public ZaltatoServiceEquipmentSkill.ZaltatoServiceEquipmentSkillCopyRecordRequest WithFields(ZaltatoServiceEquipmentSkill.Fields field, params ZaltatoServiceEquipmentSkill.Fields[] fields)
        {
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);
            return this;
        }

        public ZaltatoServiceEquipmentSkill.ZaltatoServiceEquipmentSkillCopyRecordRequest ExceptFields(ZaltatoServiceEquipmentSkill.Fields field, params ZaltatoServiceEquipmentSkill.Fields[] fields)
        {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);
            return this;
        }

        /// <summary>
        /// A field passes when absent from ExcludedFields and either IncludedFields is empty or
        /// contains it, so exclusion beats inclusion. With no filters all three fields are copied;
        /// after ExceptFields(dmeqskillEquipmentId) the target keeps its own equipment id and
        /// receives only the skill code and status.
        /// </summary>
        public void Into(ZaltatoServiceEquipmentSkill template)
        {
            if (!ExcludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.dmeqskillEquipmentId) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.dmeqskillEquipmentId)))
                template.dmeqskillEquipmentId = ParentEntity.dmeqskillEquipmentId;

            if (!ExcludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.dmeqskillSkillCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.dmeqskillSkillCode)))
                template.dmeqskillSkillCode = ParentEntity.dmeqskillSkillCode;

            if (!ExcludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZaltatoServiceEquipmentSkill.Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;

        }

        /// <summary>
        /// With a context on the source, the empty target comes from
        /// GetNewZaltatoServiceEquipmentSkill(false, true); without one it is a bare instance whose
        /// dates stay DateTime.MinValue, since Into never copies dates.
        /// </summary>
        public ZaltatoServiceEquipmentSkill AsZaltatoServiceEquipmentSkill()
        {
            ZaltatoServiceEquipmentSkill result;

            if (ParentEntity.ParentContext != null)
                result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServiceEquipmentSkill(false, true);
            else
                result = new ZaltatoServiceEquipmentSkill();

            Into(result);

            return result;
        }
    }


#endregion DataEntity

        #region Company


        /// <summary>
        /// Mapped to column 'eregid'; being an int it can't be null and defaults to 0.
        /// </summary>
        [Column("eregid")]
        [Display(Name = "Equipment Id")]
        public virtual int dmeqskillEquipmentId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmeqskillEquipmentId' instead.", true)]
        public virtual int _eregid { get; set; }

        [Column("code")]
        [Display(Name = "Skill Code")]
        public virtual string dmeqskillSkillCode { get; set; }

        /// <summary>
        /// Obsolete with true makes any reference fail to compile, and NotMapped leaves it out of
        /// the mapping; the underscore properties around it follow the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmeqskillSkillCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// Filled by SetDefaultValues but never by a copy request, as Fields has no entry for it.
        /// </summary>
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

                short activeValue = 1;
                short deletedValue = 2;
                short transactionValue = 3;

                // Only 1, 2 and 3 have names; a bare instance's 0 or any other number reports
                // UnknownType.
                if (RecordStatus == activeValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue)
                    return RecordStatusTypes.Transaction;

                // unknown type
                return RecordStatusTypes.UnknownType;

            }
            // Writes 1 for Active and 2 for Deleted; Transaction and UnknownType hit no case and
            // leave RecordStatus unchanged.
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
