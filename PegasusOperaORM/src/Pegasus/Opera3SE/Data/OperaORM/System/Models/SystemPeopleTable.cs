/*
 * Maps one row of the seqpeopl table to a model whose string, flag and date columns are bound by
 * Column attributes, and adds a computed RecordStatusType that converts to and from the raw Int16
 * state column. New records come from the three-argument constructor, which attaches a
 * SystemDatabase context and can fill defaults and a fresh RecordId. Copying goes through the
 * nested request object: CopyRecord wraps the source, WithFields and ExceptFields narrow the set
 * of Fields members to copy, and Into or AsSystemPeopleTable writes the chosen values onto a
 * target. The copy request holds only a reference to the source, so it reads the source's values
 * at the moment Into runs, not when CopyRecord was called.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Linq;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.System.Context;

    /// <summary>
    /// 'SystemPeopleTable' corresponds to the 'seqpeopl' table.
    /// </summary>
    [Table("seqpeopl")]
    public class SystemPeopleTable : CoreModelClass
    {
        #region SystemPeopleTable("Reference") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_ref".
        /// </summary>
        [Column("pe_ref")]
        [Display(Name = "Reference")]
        public virtual string Reference
        { get; set; }

        /// <summary>
        /// Every underscore-prefixed property in this class follows this pattern: NotMapped keeps
        /// it out of the table mapping, and Obsolete with error set to true makes any use of it a
        /// compile error, so callers must use the named property such as Reference.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _pe_ref { get; set; }

        #endregion

        #region SystemPeopleTable("Title") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_title".
        /// </summary>
        [Column("pe_title")]
        [Display(Name = "Title")]
        public virtual string Title
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Title' instead.", true)]
        public virtual string _pe_title { get; set; }

        #endregion

        #region SystemPeopleTable("Surname") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_surnam".
        /// </summary>
        [Column("pe_surnam")]
        [Display(Name = "Surname")]
        public virtual string Surname
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Surname' instead.", true)]
        public virtual string _pe_surnam { get; set; }

        #endregion

        #region SystemPeopleTable("ForenameS") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_fstnam".
        /// </summary>
        [Column("pe_fstnam")]
        [Display(Name = "Forename(s)")]
        public virtual string ForenameS
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForenameS' instead.", true)]
        public virtual string _pe_fstnam { get; set; }

        #endregion

        #region SystemPeopleTable("AddressLine1") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_addr1".
        /// </summary>
        [Column("pe_addr1")]
        [Display(Name = "Address Line 1")]
        public virtual string AddressLine1
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _pe_addr1 { get; set; }

        #endregion

        #region SystemPeopleTable("AddressLine2") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_addr2".
        /// </summary>
        [Column("pe_addr2")]
        [Display(Name = "Address Line 2")]
        public virtual string AddressLine2
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _pe_addr2 { get; set; }

        #endregion

        #region SystemPeopleTable("AddressLine3") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_addr3".
        /// </summary>
        [Column("pe_addr3")]
        [Display(Name = "Address Line 3")]
        public virtual string AddressLine3
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _pe_addr3 { get; set; }

        #endregion

        #region SystemPeopleTable("AddressLine4") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_addr4".
        /// </summary>
        [Column("pe_addr4")]
        [Display(Name = "Address Line 4")]
        public virtual string AddressLine4
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _pe_addr4 { get; set; }

        #endregion

        #region SystemPeopleTable("PostCode") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_pstcde".
        /// </summary>
        [Column("pe_pstcde")]
        [Display(Name = "Post Code")]
        public virtual string PostCode
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _pe_pstcde { get; set; }

        #endregion

        #region SystemPeopleTable("Comments") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "sq_memo".
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        #endregion

        #region SystemPeopleTable("Telephone") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_phone".
        /// </summary>
        [Column("pe_phone")]
        [Display(Name = "Telephone")]
        public virtual string Telephone
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Telephone' instead.", true)]
        public virtual string _pe_phone { get; set; }

        #endregion

        #region SystemPeopleTable("Fax") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_fax".
        /// </summary>
        [Column("pe_fax")]
        [Display(Name = "Fax")]
        public virtual string Fax
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Fax' instead.", true)]
        public virtual string _pe_fax { get; set; }

        #endregion

        #region SystemPeopleTable("Mobile") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_mobile".
        /// </summary>
        [Column("pe_mobile")]
        [Display(Name = "Mobile")]
        public virtual string Mobile
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Mobile' instead.", true)]
        public virtual string _pe_mobile { get; set; }

        #endregion

        #region SystemPeopleTable("Email") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_email".
        /// </summary>
        [Column("pe_email")]
        [Display(Name = "E-Mail")]
        public virtual string Email
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Email' instead.", true)]
        public virtual string _pe_email { get; set; }

        #endregion

        #region SystemPeopleTable("Employee") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_emp".
        /// </summary>
        [Column("pe_emp")]
        [Display(Name = "Employee")]
        public virtual Boolean Employee
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Employee' instead.", true)]
        public virtual Boolean _pe_emp { get; set; }

        #endregion

        #region SystemPeopleTable("SubContracter") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_subc".
        /// </summary>
        [Column("pe_subc")]
        [Display(Name = "Sub-Contracter")]
        public virtual Boolean SubContracter
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SubContracter' instead.", true)]
        public virtual Boolean _pe_subc { get; set; }

        #endregion

        #region SystemPeopleTable("ProjectLeader") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "pe_projl".
        /// </summary>
        [Column("pe_projl")]
        [Display(Name = "Project Leader")]
        public virtual Boolean ProjectLeader
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProjectLeader' instead.", true)]
        public virtual Boolean _pe_projl { get; set; }

        #endregion

        #region SystemPeopleTable("SystemId") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "sysid".
        /// </summary>
        [Column("sysid")]
        [Display(Name = "System ID")]
        public virtual string SystemId
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SystemId' instead.", true)]
        public virtual string _sysid { get; set; }

        #endregion

        #region SystemPeopleTable("RecordCreationDate") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "datecreated".
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        #endregion

        #region SystemPeopleTable("RecordLastModifiedDate") : Property in 'seqpeopl' table

        /// <summary>
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "datemodified".
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        #endregion

        #region SystemPeopleTable("RecordStatus") : Property in 'seqpeopl' table

        /// <summary>
        /// State.
        /// RecordStatusTypes.Active = 1.
        /// RecordStatusTypes.Deleted = 2.
        /// Property value may be loaded/saved from/to 'seqpeopl' using property code "state".
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus
        { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region SystemPeopleTable("RecordStatusType") : Computed property

        /// <summary>
        /// Computed property, not persisted to table.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the raw RecordStatus column and maps it to the enum: 1 gives Active, 2 gives
            // Deleted, 3 gives Transaction, and any other value, for example 0 on a record built
            // without defaults, gives UnknownType.
            get
            {
                // The constants are typed as Int16 so each comparison below is made between values
                // of the same type as RecordStatus.
                var _stRecActive = (Int16)1;
                var _stRecDeleted = (Int16)2;
                var _stRecTransaction = (Int16)3;
                if ((RecordStatus == _stRecActive))
                {
                    return RecordStatusTypes.Active;
                }
                else if ((RecordStatus == _stRecDeleted))
                {
                    return RecordStatusTypes.Deleted;
                }
                else if ((RecordStatus == _stRecTransaction))
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    return RecordStatusTypes.UnknownType;
                }
            }

            // The setter writes to RecordStatus, so the enum and the column can never disagree
            // after a successful assignment.
            set
            {
                // Only Active and Deleted are handled. Assigning Transaction or UnknownType
                // matches no case and leaves RecordStatus unchanged, so reading RecordStatusType
                // straight back returns the earlier state, not the value just assigned.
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

        #endregion

        /// <summary>
        /// Lists the 19 properties the copy request can copy. RecordId, RecordCreationDate and
        /// RecordLastModifiedDate have no member here, so Into never copies them and a copy keeps
        /// its own identity and dates.
        /// </summary>
        public enum Fields
        {
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            Comments,
            Email,
            Employee,
            Fax,
            ForenameS,
            Mobile,
            PostCode,
            ProjectLeader,
            RecordStatus,
            Reference,
            SubContracter,
            Surname,
            SystemId,
            Telephone,
            Title,
        }

        /// <summary>
        /// Builder that copies selected column values from ParentEntity onto another
        /// SystemPeopleTable. It is obtained from CopyRecord, optionally narrowed with WithFields
        /// or ExceptFields, and finished with Into or AsSystemPeopleTable.
        /// </summary>
        public class SystemPeopleTableCopyRecordRequest
        {
            private SystemPeopleTable ParentEntity { get; set; }
            private SystemPeopleTable TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is included. An empty exclude list means
            /// nothing is excluded. Both lists start empty, so a request with no filters copies all
            /// 19 fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemPeopleTableCopyRecordRequest(SystemPeopleTable entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than adding to it. After WithFields(Title) then
            /// WithFields(Surname), only Surname is included. The separate first parameter means at
            /// least one field must always be named.
            /// </summary>
            public SystemPeopleTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields. An exclusion wins over an
            /// inclusion of the same field.
            /// </summary>
            public SystemPeopleTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied when it is absent from ExcludedFields and either IncludedFields
            /// is empty or contains it. For example, WithFields(Surname, Title).ExceptFields(Title)
            /// copies only Surname. The target's other properties keep their current values.
            /// </summary>
            public void Into(SystemPeopleTable template)
            {

                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
                    template.AddressLine1 = this.ParentEntity.AddressLine1;

                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
                    template.AddressLine2 = this.ParentEntity.AddressLine2;

                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
                    template.AddressLine3 = this.ParentEntity.AddressLine3;

                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
                    template.AddressLine4 = this.ParentEntity.AddressLine4;

                if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = this.ParentEntity.Comments;

                if (!ExcludedFields.Contains(Fields.Email) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Email)))
                    template.Email = this.ParentEntity.Email;

                if (!ExcludedFields.Contains(Fields.Employee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Employee)))
                    template.Employee = this.ParentEntity.Employee;

                if (!ExcludedFields.Contains(Fields.Fax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Fax)))
                    template.Fax = this.ParentEntity.Fax;

                if (!ExcludedFields.Contains(Fields.ForenameS) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForenameS)))
                    template.ForenameS = this.ParentEntity.ForenameS;

                if (!ExcludedFields.Contains(Fields.Mobile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Mobile)))
                    template.Mobile = this.ParentEntity.Mobile;

                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
                    template.PostCode = this.ParentEntity.PostCode;

                if (!ExcludedFields.Contains(Fields.ProjectLeader) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProjectLeader)))
                    template.ProjectLeader = this.ParentEntity.ProjectLeader;

                // RecordStatus is copied like any other field, so copying a Deleted source gives a
                // Deleted target unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = this.ParentEntity.Reference;

                if (!ExcludedFields.Contains(Fields.SubContracter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubContracter)))
                    template.SubContracter = this.ParentEntity.SubContracter;

                if (!ExcludedFields.Contains(Fields.Surname) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Surname)))
                    template.Surname = this.ParentEntity.Surname;

                // SystemId is copied unless it is filtered out, so the target takes the source's
                // value rather than the " 0" default.
                if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId)))
                    template.SystemId = this.ParentEntity.SystemId;

                if (!ExcludedFields.Contains(Fields.Telephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Telephone)))
                    template.Telephone = this.ParentEntity.Telephone;

                if (!ExcludedFields.Contains(Fields.Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Title)))
                    template.Title = this.ParentEntity.Title;
            }

            /// <summary>
            /// Builds a fresh target and fills it through Into, using the same include and exclude
            /// rules.
            /// </summary>
            public SystemPeopleTable AsSystemPeopleTable()
            {
                // When the source is attached to a context, the target is made by the
                // SystemDatabase with arguments false and true. Otherwise the parameterless
                // constructor is used, which sets no defaults, no RecordId and no context, so
                // fields that are not copied stay null, false, zero or the default DateTime.
                var template = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext)
                    .GetNewSystemPeopleTable(false, true) : new SystemPeopleTable();
                // Into runs after creation, so the copied values overwrite anything the new target
                // was given when it was made.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Must stay equal to the name in the Table attribute and in GetDatabaseTableName, since
        /// all three name the same table.
        /// </summary>
        public override String GetTableName()
        {
            return "seqpeopl";
        }

        /// <summary>
        /// Static form of the table name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "seqpeopl";
        }

        /// <summary>
        /// Leaves every property at its language default and ParentContext unset.
        /// AsSystemPeopleTable relies on this when the source has no context.
        /// </summary>
        public SystemPeopleTable()
        {
        }

        /// <summary>
        /// Defaults are applied before the new id is assigned. If either flag is false, that step
        /// is skipped and the matching properties keep their language defaults.
        /// </summary>
        public SystemPeopleTable(SystemDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column except SystemId to empty rather than null, stamps both dates
        /// from Now(), and marks the record Active. Flag columns and RecordId are not touched.
        /// </summary>
        public void SetDefaultValues()
        {
            Reference = "";
            Title = "";
            Surname = "";
            ForenameS = "";
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            PostCode = "";
            Comments = "";
            Telephone = "";
            Fax = "";
            Mobile = "";
            Email = "";
            // Unlike the other strings, SystemId defaults to the literal " 0", a space followed by
            // a zero, and not to an empty string.
            SystemId = " 0";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A value of 1 makes RecordStatusType read as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// RecordId comes from NewId() because nothing assigns it on insert. A record built without
        /// this call keeps the RecordId it already had.
        /// </summary>
        public void SetNewRecordId()
        {
            // There is no auto-generatable identity field.
            RecordId = NewId();
        }

        /// <summary>
        /// Example: person.CopyRecord().ExceptFields(Fields.Reference).AsSystemPeopleTable()
        /// returns a new record with every listed field copied from person except Reference.
        /// </summary>
        public SystemPeopleTableCopyRecordRequest CopyRecord()
        {
            var response = new SystemPeopleTableCopyRecordRequest(this);
            return response;
        }

    }
}
