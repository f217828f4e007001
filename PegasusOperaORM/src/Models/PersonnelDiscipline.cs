using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Object wrapper for a database record. Represents TABLE hdiscp
    /// </summary>
    [Table("hdiscp")]
    [System.Diagnostics.DebuggerDisplay("PersonnelDiscipline [DisciplineCode={DisciplineCode}, Description={Description}]")]
    public class PersonnelDiscipline : CoreModelClass
    {

        /// <summary>
        /// Gets the database table name for this record.
        /// </summary>
        /// <returns>Database table name.</returns>
        public override string GetTableName()
        {
            // This must match the [Table] name on the class and the static GetDatabaseTableName.
            return "hdiscp";
        }

        /// <summary>
        /// Gets the database table name for this record.
        /// </summary>
        /// <returns>Database table name.</returns>
        public static string GetDatabaseTableName()
        {
            // Gives the table name without needing an instance.
            return "hdiscp";
        }

        /// <summary>
        /// Creates a new object populated with default values.
        /// </summary>
        public PersonnelDiscipline()
        {


        }

        /// <summary>
        /// Creates a new object populated with default values.
        /// </summary>
        public PersonnelDiscipline(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so that AsPersonnelDiscipline on this record can create the copy
            // through the same database.
            ParentContext = parentContext;

            // Defaults are applied before the id, so SetDefaultValues never touches RecordId. A
            // record built with (ctx, false, true) therefore has an id but null strings and zero
            // status.
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }


        /// <summary>
        /// Sets the default values in the model class.
        /// </summary>
        public void SetDefaultValues()
        {            
            // DisciplineCode and Description are required text, and the empty strings set here may
            // still fail that check when the record is validated.
            DisciplineCode = "";
            Description = "";
            DisciplineMemo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // Both audit dates are required, so they are filled here. CreationDate and
            // AmendmentDate are nullable and stay null.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // A status of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Generate and set a new record id using the database generator.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any id already held, so calling it on a loaded record gives it a
            // different identity.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Duplicate the current model data for insertion.
        /// </summary>
        /// <returns>New PersonnelDisciplineCopyRecordRequest</returns>
        public PersonnelDisciplineCopyRecordRequest CopyRecord()
        {
            // Nothing is copied until Into or AsPersonnelDiscipline is called on the returned
            // request, so the source can still change in the meantime.
            return new PersonnelDisciplineCopyRecordRequest(this);
        }

        #region Model Properties

        /// <summary>
        /// Gets or sets the Discipline Code.
        /// </summary>
        [Column("hd_code")]
        [Display(Name = "Discipline Code")]
        [OperaRequired(ErrorMessage = "Discipline Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DisciplineCode { get; set; }

        /// <summary>
        /// This and the other underscore properties are not mapped and are obsolete as errors, so
        /// any use of them fails to compile and points to the mapped property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DisciplineCode' instead.", true)]
        public virtual string _hd_code { get; set; }


        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        [Column("hd_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _hd_desc { get; set; }


        /// <summary>
        /// Gets or sets the Discipline Memo.
        /// </summary>
        [Column("hd_memo")]
        [Display(Name = "Discipline Memo")]
        public virtual string DisciplineMemo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisciplineMemo' instead.", true)]
        public virtual string _hd_memo { get; set; }


        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual Nullable<DateTime> CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual Nullable<DateTime> _sq_crdate { get; set; }


        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }


        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }


        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual Nullable<DateTime> AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual Nullable<DateTime> _sq_amdate { get; set; }


        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }


        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }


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


        #region Navigation Properties

        /// <summary>
        /// Gets or sets the Collection of PersonnelDisciplineRecord Discipline Records.
        /// </summary>
        [Display(Name = "Collection of Discipline Records")]
        public virtual ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }


        #endregion

        #region Helper Methods


        /// <summary>
        /// Gets or sets the RecordStatusType to be saved to the database as an integer.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // The mapping is 1 Active, 2 Deleted, 3 Transaction. Any other stored value,
                // including the zero of a record built without defaults, reads as UnknownType.
                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
            // does nothing and leaves the previous value in place.
            set
            {
                if (value == RecordStatusTypes.Active)
                    this.RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    this.RecordStatus = 2;
            }
        }

        #endregion

        #region Related Classes

        /// <summary>
        /// Copy Personnel Discipline Record Request. This class is used in a fluent call sequence to copy a record into a new table.
        /// </summary>
        public class PersonnelDisciplineCopyRecordRequest
        {
            private PersonnelDiscipline ParentEntity { get; set; }

            /// <summary>
            /// This property is never read or written in this class.
            /// </summary>
            private PersonnelDiscipline TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, which means every field is copied and none are excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


            /// <summary>
            /// Creates a new instance of this copy request.
            /// </summary>
            /// <param name="entity">Entity object for the source of this request.</param>
            public PersonnelDisciplineCopyRecordRequest(PersonnelDiscipline entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Add fields to be included in the copy process.
            /// </summary>
            /// <param name="field">Field enumeration value.</param>
            /// <param name="fields">Field enumeration values.</param>
            /// <returns>PersonnelDisciplineCopyRecordRequest</returns>
            public PersonnelDisciplineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it, so a second
                // WithFields call discards the fields named in the first. The required first
                // argument means an empty include list can't be set here; an empty list means
                // "copy every field".
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Add fields to be excluded from the copy process.
            /// </summary>
            /// <param name="field">Field enumeration value.</param>
            /// <param name="fields">Field enumeration values.</param>
            /// <returns>PersonnelDisciplineCopyRecordRequest</returns>
            public PersonnelDisciplineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclude list as well, so chained ExceptFields calls keep
                // only the last set of fields.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Method to apply the Copy witn an empty entity object as the start point.
            /// </summary>
            public void Into(PersonnelDiscipline template)
            {
                // A field is copied only if it is not excluded and either no include list was
                // given or the field is in it. Exclusion wins, so
                // WithFields(Description).ExceptFields(Description) copies nothing.
                // RecordCreationDate, RecordLastModifiedDate, RecordId and
                // PersonnelDisciplineRecords are never copied, whatever the lists say.
                if (!this.ExcludedFields.Contains(Fields.AmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = this.ParentEntity.AmendmentDate;

                if (!this.ExcludedFields.Contains(Fields.AmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = this.ParentEntity.AmendmentTime;

                if (!this.ExcludedFields.Contains(Fields.AmendmentUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = this.ParentEntity.AmendmentUser;

                if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;

                if (!this.ExcludedFields.Contains(Fields.CreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = this.ParentEntity.CreationTime;

                if (!this.ExcludedFields.Contains(Fields.CreationUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = this.ParentEntity.CreationUser;

                if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description)))
                    template.Description = this.ParentEntity.Description;

                if (!this.ExcludedFields.Contains(Fields.DisciplineCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DisciplineCode)))
                    template.DisciplineCode = this.ParentEntity.DisciplineCode;

                if (!this.ExcludedFields.Contains(Fields.DisciplineMemo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DisciplineMemo)))
                    template.DisciplineMemo = this.ParentEntity.DisciplineMemo;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Method to return a copy of the entity using the specified field rules.
            /// </summary>
            /// <returns></returns>        
            public PersonnelDiscipline AsPersonnelDiscipline()
            {
                // With a parent context the copy gets a new record id from the context but no
                // defaults, so uncopied fields stay null or zero. Without a context the
                // parameterless constructor leaves the id unset as well.
                var result = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelDiscipline(false, true) : new PersonnelDiscipline();
                // Into overwrites only the selected fields, so the values chosen at line 368
                // remain for every field left out.
                Into(result);
                return result;
            }

        }

        /// <summary>
        /// Enumeration list of available fields for this model class.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member has its own check in Into, so adding a member also means adding that
            /// check.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            Description,
            DisciplineCode,
            DisciplineMemo,
            RecordStatus,

        }
        #endregion

    }
}
