/*
 * Maps one row of the dmengskill table, pairing a contact id with a skill code and a decimal
 * rating, to a model object. Records are built through the constructors, optionally with defaults
 * and a new record id. The nested copy request moves a chosen subset of the four Fields members
 * from one record into another. RecordStatusType reads and writes the short state column as a
 * status enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Kept equal to the strings returned by GetTableName and GetDatabaseTableName.
    /// </summary>
    [Table("dmengskill")]
    public class ZaltatoServEngSkill : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
      
        public override String GetTableName()
        {
            return "dmengskill";
        }

        public static String GetDatabaseTableName()
        {
            return "dmengskill";
        }

        /// <summary>
        /// Sets nothing. AsZaltatoServEngSkill falls back to this when the source record has no
        /// context, leaving the dates at DateTime.MinValue and the skill code null until Into fills
        /// it.
        /// </summary>
        public ZaltatoServEngSkill()
        {

        }

        public ZaltatoServEngSkill(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;

            // Defaults run before the id is assigned, and either flag can be false on its own.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        public void SetDefaultValues()
        {
      
            // Only the code, the stamps and the state get defaults; dmengskillContactId and
            // SkillRating stay 0, which is inside the allowed rating range.
            this.dmengskillSkillCode = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;

        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #region Copy Record

        /// <summary>
        /// Fluent copy: choose fields, then call Into or AsZaltatoServEngSkill.
        /// </summary>
        public ZaltatoServEngSkillCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServEngSkillCopyRecordRequest(this);
        }

        public class ZaltatoServEngSkillCopyRecordRequest
        {
            private ZaltatoServEngSkill ParentEntity { get; set; }
            private ZaltatoServEngSkill TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServEngSkillCopyRecordRequest(ZaltatoServEngSkill entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than extending it:
            /// WithFields(SkillRating).WithFields(dmengskillSkillCode) copies only the skill code.
            /// </summary>
            public ZaltatoServEngSkillCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list; an excluded field is never copied, even if WithFields
            /// also names it.
            /// </summary>
            public ZaltatoServEngSkillCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the four fields is copied when it is not excluded and the include list is
            /// empty or names it. For example, ExceptFields(RecordStatus) with no include list
            /// copies the contact id, skill code and rating. The record id and both date stamps are
            /// not in Fields and are never touched.
            /// </summary>
            public void Into(ZaltatoServEngSkill template)
            {
                if (!this.ExcludedFields.Contains(Fields.dmengskillContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmengskillContactId)))
                    template.dmengskillContactId = this.ParentEntity.dmengskillContactId;

                if (!this.ExcludedFields.Contains(Fields.dmengskillSkillCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmengskillSkillCode)))
                    template.dmengskillSkillCode = this.ParentEntity.dmengskillSkillCode;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.SkillRating) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SkillRating)))
                    template.SkillRating = this.ParentEntity.SkillRating;


            }

            /// <summary>
            /// With a context, the target comes from GetNewZaltatoServEngSkill(false, true) on the
            /// context cast to the company database type; otherwise it comes from the parameterless
            /// constructor. Into then fills the target, so the include and exclude lists apply here
            /// too.
            /// </summary>
            public ZaltatoServEngSkill AsZaltatoServEngSkill()
            {
                ZaltatoServEngSkill template;

                if (this.ParentEntity.ParentContext != null)
                    template = ((Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServEngSkill(false, true);
                else
                    template = new ZaltatoServEngSkill();

                this.Into(template);

                return template;
            }
        }

        #endregion



        #region Entity Fields

        /// <summary>
        /// Each member matches one block in Into; a property with no member here cannot be copied.
        /// </summary>
        public enum Fields
        {
            dmengskillContactId,
            dmengskillSkillCode,
            RecordStatus,
            SkillRating
        }

        #endregion

        #region Properties

        [Column("contid")]
        [Display(Name = "Contact Id")]
        public virtual int dmengskillContactId { get; set; }

        /// <summary>
        /// Obsolete as an error and NotMapped, so referencing it fails to compile and it has no
        /// column; the same holds for each underscore property here.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmengskillContactId' instead.", true)]
        public virtual int _contid { get; set; }


        [Column("code")]
        [Display(Name = "Skill Code")]
        public virtual string dmengskillSkillCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmengskillSkillCode' instead.", true)]
        public virtual string _code { get; set; }


        /// <summary>
        /// Validators that honour DataAnnotations reject values below -9 or above 99: 99 passes,
        /// while 99.5 or 100 fails. The setter itself accepts any decimal.
        /// </summary>
        [Column("skillrate")]
        [Display(Name = "Skill Rating")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal SkillRating { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SkillRating' instead.", true)]
        public virtual decimal _skillrate { get; set; }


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
        /// Not stored: the getter maps state 1, 2 and 3 to Active, Deleted and Transaction, and
        /// anything else to UnknownType.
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
            // Writes only for Active (1) and Deleted (2); any other enum value is ignored and
            // RecordStatus keeps its old value.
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
