using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;



namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{



    [Table("hethnc"), DebuggerDisplay("PersonnelEthnic [EthnicOriginCode={EthnicOriginCode}, Description={Description}]")]
    public class PersonnelEthnic : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName.
        /// </summary>
        public override string GetTableName() { return "hethnc"; }

        public static string GetDatabaseTableName() { return "hethnc"; }

        /// <summary>
        /// Leaves every field at its type default and ParentContext unset, so no ID, dates or
        /// status are assigned.
        /// </summary>
        public PersonnelEthnic() { }

        public PersonnelEthnic(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so that copies can be created through the same database.
            ParentContext = parentContext;

            // Defaults are applied before the ID so that SetDefaultValues can never overwrite a
            // newly set RecordId. Either step may be skipped, as the copy path does with defaults.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the entity record fields to their defaults
        /// </summary>
        public void SetDefaultValues()
        {
            // Required char columns start as empty strings rather than null. CreationDate and
            // AmendmentDate stay null because those columns are nullable.
            EthnicOriginCode = "";
            Description = "";
            EthnicMemo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // Now is called twice, so the two dates may differ by the time between the calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as Active through RecordStatusType.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Sets the entity record with a new globally unique ID
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again replaces any earlier ID.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy. Chain WithFields or ExceptFields, then call Into or
        /// AsPersonnelEthnic.
        /// </summary>
        public PersonnelEthnicCopyRecordRequest CopyRecord()
        {
            return new PersonnelEthnicCopyRecordRequest(this);
        }

        /// <summary>
        /// (EthnicOriginCode) Database column he_code SqlDataType: char, nullable: False
        /// </summary>


        [Display(Name = "Ethnic Code"), OperaRequired(ErrorMessage = "Ethnic Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType), Column("he_code")]
        public virtual string EthnicOriginCode { get; set; }



        /// <summary>
        /// (_he_code) Database column he_code SqlDataType: char, nullable: False
        /// </summary>


        [Obsolete("Use property 'EthnicOriginCode' instead.", true), NotMapped]
        public virtual string _he_code { get; set; }


        /// <summary>
        /// (Description) Database column he_desc SqlDataType: char, nullable: False
        /// </summary>


        [Display(Name = "Description"), OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType), Column("he_desc")]
        public virtual string Description { get; set; }



        /// <summary>
        /// (_he_desc) Database column he_desc SqlDataType: char, nullable: False
        /// </summary>


        [Obsolete("Use property 'Description' instead.", true), NotMapped]
        public virtual string _he_desc { get; set; }


        /// <summary>
        /// (EthnicMemo) Database column he_memo SqlDataType: varchar(max), nullable: True
        /// </summary>


        [Display(Name = "Ethnic Memo"), Column("he_memo")]
        public virtual string EthnicMemo { get; set; }



        /// <summary>
        /// (_he_memo) Database column he_memo SqlDataType: varchar(max), nullable: True
        /// </summary>


        [Obsolete("Use property 'EthnicMemo' instead.", true), NotMapped]
        public virtual string _he_memo { get; set; }


        /// <summary>
        /// (CreationDate) Database column sq_crdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Display(Name = "Creation Date"), Column("sq_crdate")]
        public virtual DateTime? CreationDate { get; set; }



        /// <summary>
        /// (_sq_crdate) Database column sq_crdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationDate' instead.", true), NotMapped]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// (CreationTime) Database column sq_crtime SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Creation Time"), Column("sq_crtime")]
        public virtual string CreationTime { get; set; }



        /// <summary>
        /// (_sq_crtime) Database column sq_crtime SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationTime' instead.", true), NotMapped]
        public virtual string _sq_crtime { get; set; }


        /// <summary>
        /// (CreationUser) Database column sq_cruser SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Creation User"), Column("sq_cruser")]
        public virtual string CreationUser { get; set; }



        /// <summary>
        /// (_sq_cruser) Database column sq_cruser SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationUser' instead.", true), NotMapped]
        public virtual string _sq_cruser { get; set; }


        /// <summary>
        /// (AmendmentDate) Database column sq_amdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Display(Name = "Amendment Date"), Column("sq_amdate")]
        public virtual DateTime? AmendmentDate { get; set; }



        /// <summary>
        /// (_sq_amdate) Database column sq_amdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentDate' instead.", true), NotMapped]
        public virtual DateTime? _sq_amdate { get; set; }


        /// <summary>
        /// (AmendmentTime) Database column sq_amtime SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Amendment Time"), Column("sq_amtime")]
        public virtual string AmendmentTime { get; set; }



        /// <summary>
        /// (_sq_amtime) Database column sq_amtime SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentTime' instead.", true), NotMapped]
        public virtual string _sq_amtime { get; set; }


        /// <summary>
        /// (AmendmentUser) Database column sq_amuser SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Amendment User"), Column("sq_amuser")]
        public virtual string AmendmentUser { get; set; }



        /// <summary>
        /// (_sq_amuser) Database column sq_amuser SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentUser' instead.", true), NotMapped]
        public virtual string _sq_amuser { get; set; }


        /// <summary>
        /// (RecordCreationDate) Database column datecreated SqlDataType: datetime, nullable: False
        /// </summary>


        [Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }



        /// <summary>
        /// (_datecreated) Database column datecreated SqlDataType: datetime, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordCreationDate' instead.", true), NotMapped]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// (RecordLastModifiedDate) Database column datemodified SqlDataType: datetime, nullable: False
        /// </summary>


        [Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }



        /// <summary>
        /// (_datemodified) Database column datemodified SqlDataType: datetime, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true), NotMapped]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// (RecordStatus) Database column state SqlDataType: smallint, nullable: False
        /// </summary>


        [Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType), Column("state")]
        public virtual short RecordStatus { get; set; }



        /// <summary>
        /// (_state) Database column state SqlDataType: smallint, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordStatus' instead.", true), NotMapped]
        public virtual short _state { get; set; }


        /// <summary>
        /// PersonnelEmployees
        /// </summary>

        [Display(Name = "Collection of Personnel Employees")]
        public virtual ICollection<PersonnelEmployee> PersonnelEmployees { get; set; }


        #region Extension Properties

        /// <summary>
        /// (RecordStatusType) Enum value for (RecordStatus)
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed()]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored smallint: 1 is Active, 2 Deleted, 3 Transaction. Any other value,
            // including 0 on a record built without defaults, reads as UnknownType.
            get
            {
                short _RecordStatusDataValue1 = (short)1;
                short _RecordStatusDataValue2 = (short)2;
                short _RecordStatusDataValue3 = (short)3;

                if (this.RecordStatus == _RecordStatusDataValue1) return RecordStatusTypes.Active;
                else if (this.RecordStatus == _RecordStatusDataValue2) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _RecordStatusDataValue3) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = (short)2; break;
                }
            }
        }
        #endregion

        #region Copy Record Request Class



        /// <summary>
        /// Names the fields a copy request can include or exclude. Only the fields listed here can
        /// be copied by Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            Description,
            EthnicMemo,
            EthnicOriginCode,
            RecordStatus,
        }

        /// <summary>
        /// PersonnelEthnic CopyRecord method helper
        /// </summary>
        public class PersonnelEthnicCopyRecordRequest
        {
            PersonnelEthnic ParentEntity { get; set; }
            PersonnelEthnic TemplateSalesAccount { get; set; }

            private List<PersonnelEthnic.Fields> IncludedFields { get; set; } = new List<PersonnelEthnic.Fields>();
            private List<PersonnelEthnic.Fields> ExcludedFields { get; set; } = new List<PersonnelEthnic.Fields>();

            /// <summary>
            /// The source record stays referenced, not copied, so later changes to it show up in
            /// the next Into call.
            /// </summary>
            public PersonnelEthnicCopyRecordRequest(PersonnelEthnic entity) { ParentEntity = entity; }

            public PersonnelEthnicCopyRecordRequest WithFields(PersonnelEthnic.Fields field, params PersonnelEthnic.Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it. The first argument
                // forces at least one field, so calling this can never leave the list empty and
                // mean "copy everything".
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }


            public PersonnelEthnicCopyRecordRequest ExceptFields(PersonnelEthnic.Fields field, params PersonnelEthnic.Fields[] fields)
            {
                // Each call replaces the exclude list, so only the fields named in the last call
                // are skipped.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the chosen fields of the source record onto the given record. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the navigation collection are not in
            /// Fields, so the target keeps its own values for them.
            /// </summary>
            public void Into(PersonnelEthnic template)
            {
                // A field is copied only when it is not excluded and either no include list was
                // given or the field is in it. Exclusion wins:
                // WithFields(Description).ExceptFields(Description) copies nothing. With both
                // lists empty, all ten listed fields are copied.
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.EthnicMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.EthnicMemo))) template.EthnicMemo = ParentEntity.EthnicMemo;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.EthnicOriginCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.EthnicOriginCode))) template.EthnicOriginCode = ParentEntity.EthnicOriginCode;
                if (!ExcludedFields.Contains(PersonnelEthnic.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEthnic.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public PersonnelEthnic AsPersonnelEthnic()
            {
                PersonnelEthnic template;
                // With a context, the new record is built through it with a fresh RecordId but no
                // defaults, since Into supplies the copied fields. Without a context, the
                // parameterless constructor leaves the ID and all fields at their type defaults.
                if (ParentEntity.ParentContext != null) template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelEthnic(false, true);
                else template = new PersonnelEthnic();

                // Copying happens after the ID is assigned, and RecordId is not a copyable field,
                // so the copy never takes the source's ID.
                Into(template);
                return template;
            }
        }
        #endregion
    }



















    #region Additional Classes


    [Table("hewpr"), DebuggerDisplay("PersonnelEmployeePattern [EmployeeReference={EmployeeReference}, PatternCode={PatternCode}]")]
    public class PersonnelEmployeePattern : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName.
        /// </summary>
        public override string GetTableName() { return "hewpr"; }

        public static string GetDatabaseTableName() { return "hewpr"; }

        /// <summary>
        /// Leaves every field at its type default and ParentContext unset, so no ID, dates or
        /// status are assigned.
        /// </summary>
        public PersonnelEmployeePattern() { }

        public PersonnelEmployeePattern(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so that copies can be created through the same database.
            ParentContext = parentContext;

            // Defaults are applied before the ID so that SetDefaultValues can never overwrite a
            // newly set RecordId. Either step may be skipped, as the copy path does with defaults.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the entity record fields to their defaults
        /// </summary>
        public void SetDefaultValues()
        {
            // Required and text columns start as empty strings. DateStarted, CreationDate and
            // AmendmentDate stay null because those columns are nullable.
            EmployeeReference = "";
            PatternCode = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            ExtendedDescription = "";
            // Only this model sets a PWX identifier when defaults are applied. A record built
            // without defaults leaves it null.
            PwxUniqueId = GetPwxGuid();
            // Now is called twice, so the two dates may differ by the time between the calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as Active through RecordStatusType.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Sets the entity record with a new globally unique ID
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again replaces any earlier ID.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy. Chain WithFields or ExceptFields, then call Into or
        /// AsPersonnelEmployeePattern.
        /// </summary>
        public PersonnelEmployeePatternCopyRecordRequest CopyRecord()
        {
            return new PersonnelEmployeePatternCopyRecordRequest(this);
        }

        /// <summary>
        /// (EmployeeReference) Database column hw_ref SqlDataType: char, nullable: False
        /// </summary>


        [Display(Name = "Employee Ref"), OperaRequired(ErrorMessage = "Employee Ref must be specified", DataType = OperaRequiredAttributeDataTypes.TextType), Column("hw_ref")]
        public virtual string EmployeeReference { get; set; }



        /// <summary>
        /// (_hw_ref) Database column hw_ref SqlDataType: char, nullable: False
        /// </summary>


        [Obsolete("Use property 'EmployeeReference' instead.", true), NotMapped]
        public virtual string _hw_ref { get; set; }


        /// <summary>
        /// (DateStarted) Database column hw_date SqlDataType: datetime, nullable: True
        /// </summary>


        [Display(Name = "Date Started"), Column("hw_date")]
        public virtual DateTime? DateStarted { get; set; }



        /// <summary>
        /// (_hw_date) Database column hw_date SqlDataType: datetime, nullable: True
        /// </summary>


        [Obsolete("Use property 'DateStarted' instead.", true), NotMapped]
        public virtual DateTime? _hw_date { get; set; }


        /// <summary>
        /// (PatternCode) Database column hw_code SqlDataType: char, nullable: False
        /// </summary>


        [Display(Name = "Pattern Code"), Column("hw_code")]
        public virtual string PatternCode { get; set; }



        /// <summary>
        /// (_hw_code) Database column hw_code SqlDataType: char, nullable: False
        /// </summary>


        [Obsolete("Use property 'PatternCode' instead.", true), NotMapped]
        public virtual string _hw_code { get; set; }


        /// <summary>
        /// (CreationDate) Database column sq_crdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Display(Name = "Creation Date"), Column("sq_crdate")]
        public virtual DateTime? CreationDate { get; set; }



        /// <summary>
        /// (_sq_crdate) Database column sq_crdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationDate' instead.", true), NotMapped]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// (CreationTime) Database column sq_crtime SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Creation Time"), Column("sq_crtime")]
        public virtual string CreationTime { get; set; }



        /// <summary>
        /// (_sq_crtime) Database column sq_crtime SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationTime' instead.", true), NotMapped]
        public virtual string _sq_crtime { get; set; }


        /// <summary>
        /// (CreationUser) Database column sq_cruser SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Creation User"), Column("sq_cruser")]
        public virtual string CreationUser { get; set; }



        /// <summary>
        /// (_sq_cruser) Database column sq_cruser SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'CreationUser' instead.", true), NotMapped]
        public virtual string _sq_cruser { get; set; }


        /// <summary>
        /// (AmendmentDate) Database column sq_amdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Display(Name = "Amendment Date"), Column("sq_amdate")]
        public virtual DateTime? AmendmentDate { get; set; }



        /// <summary>
        /// (_sq_amdate) Database column sq_amdate SqlDataType: datetime, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentDate' instead.", true), NotMapped]
        public virtual DateTime? _sq_amdate { get; set; }


        /// <summary>
        /// (AmendmentTime) Database column sq_amtime SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Amendment Time"), Column("sq_amtime")]
        public virtual string AmendmentTime { get; set; }



        /// <summary>
        /// (_sq_amtime) Database column sq_amtime SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentTime' instead.", true), NotMapped]
        public virtual string _sq_amtime { get; set; }


        /// <summary>
        /// (AmendmentUser) Database column sq_amuser SqlDataType: char, nullable: True
        /// </summary>


        [Display(Name = "Amendment User"), Column("sq_amuser")]
        public virtual string AmendmentUser { get; set; }



        /// <summary>
        /// (_sq_amuser) Database column sq_amuser SqlDataType: char, nullable: True
        /// </summary>


        [Obsolete("Use property 'AmendmentUser' instead.", true), NotMapped]
        public virtual string _sq_amuser { get; set; }


        /// <summary>
        /// (ExtendedDescription) Database column hw_memo SqlDataType: varchar(max), nullable: True
        /// </summary>


        [Display(Name = "Extended Description"), Column("hw_memo")]
        public virtual string ExtendedDescription { get; set; }



        /// <summary>
        /// (_hw_memo) Database column hw_memo SqlDataType: varchar(max), nullable: True
        /// </summary>


        [Obsolete("Use property 'ExtendedDescription' instead.", true), NotMapped]
        public virtual string _hw_memo { get; set; }


        /// <summary>
        /// (PwxUniqueId) Database column pwxid SqlDataType: varchar, nullable: True
        /// </summary>


        [Display(Name = "PWX Unique ID"), Column("pwxid")]
        public virtual string PwxUniqueId { get; set; }



        /// <summary>
        /// (_pwxid) Database column pwxid SqlDataType: varchar, nullable: True
        /// </summary>


        [Obsolete("Use property 'PwxUniqueId' instead.", true), NotMapped]
        public virtual string _pwxid { get; set; }


        /// <summary>
        /// (RecordCreationDate) Database column datecreated SqlDataType: datetime, nullable: False
        /// </summary>


        [Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }



        /// <summary>
        /// (_datecreated) Database column datecreated SqlDataType: datetime, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordCreationDate' instead.", true), NotMapped]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// (RecordLastModifiedDate) Database column datemodified SqlDataType: datetime, nullable: False
        /// </summary>


        [Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType), Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }



        /// <summary>
        /// (_datemodified) Database column datemodified SqlDataType: datetime, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true), NotMapped]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// (RecordStatus) Database column state SqlDataType: smallint, nullable: False
        /// </summary>


        [Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType), Column("state")]
        public virtual short RecordStatus { get; set; }



        /// <summary>
        /// (_state) Database column state SqlDataType: smallint, nullable: False
        /// </summary>


        [Obsolete("Use property 'RecordStatus' instead.", true), NotMapped]
        public virtual short _state { get; set; }


        /// <summary>
        /// Pattern
        /// </summary>

        [Display(Name = "Pattern Header")]
        public virtual PersonnelPatternHeader Pattern { get; set; }



        /// <summary>
        /// Employee
        /// </summary>

        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }


        #region Extension Properties

        /// <summary>
        /// (RecordStatusType) Enum value for (RecordStatus)
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed()]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored smallint: 1 is Active, 2 Deleted, 3 Transaction. Any other value,
            // including 0 on a record built without defaults, reads as UnknownType.
            get
            {
                short _RecordStatusDataValue1 = (short)1;
                short _RecordStatusDataValue2 = (short)2;
                short _RecordStatusDataValue3 = (short)3;

                if (this.RecordStatus == _RecordStatusDataValue1) return RecordStatusTypes.Active;
                else if (this.RecordStatus == _RecordStatusDataValue2) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _RecordStatusDataValue3) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = (short)2; break;
                }
            }
        }
        #endregion

        #region Copy Record Request Class



        /// <summary>
        /// Names the fields a copy request can include or exclude. Only the fields listed here can
        /// be copied by Into.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            DateStarted,
            EmployeeReference,
            ExtendedDescription,
            PatternCode,
            PwxUniqueId,
            RecordStatus,
        }

        /// <summary>
        /// PersonnelEmployeePattern CopyRecord method helper
        /// </summary>
        public class PersonnelEmployeePatternCopyRecordRequest
        {
            PersonnelEmployeePattern ParentEntity { get; set; }
            PersonnelEmployeePattern TemplateSalesAccount { get; set; }

            private List<PersonnelEmployeePattern.Fields> IncludedFields { get; set; } = new List<PersonnelEmployeePattern.Fields>();
            private List<PersonnelEmployeePattern.Fields> ExcludedFields { get; set; } = new List<PersonnelEmployeePattern.Fields>();

            /// <summary>
            /// The source record stays referenced, not copied, so later changes to it show up in
            /// the next Into call.
            /// </summary>
            public PersonnelEmployeePatternCopyRecordRequest(PersonnelEmployeePattern entity) { ParentEntity = entity; }

            public PersonnelEmployeePatternCopyRecordRequest WithFields(PersonnelEmployeePattern.Fields field, params PersonnelEmployeePattern.Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it. The first argument
                // forces at least one field, so calling this never leaves the list empty.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }


            public PersonnelEmployeePatternCopyRecordRequest ExceptFields(PersonnelEmployeePattern.Fields field, params PersonnelEmployeePattern.Fields[] fields)
            {
                // Each call replaces the exclude list, so only the fields named in the last call
                // are skipped.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the chosen fields of the source record onto the given record. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the Pattern and Employee navigations
            /// are not in Fields, so the target keeps its own values for them.
            /// </summary>
            public void Into(PersonnelEmployeePattern template)
            {
                // A field is copied only when it is not excluded and either no include list was
                // given or the field is in it. Exclusion wins over inclusion. With both lists
                // empty, all twelve listed fields are copied, PwxUniqueId included.
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.DateStarted) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.DateStarted))) template.DateStarted = ParentEntity.DateStarted;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.ExtendedDescription))) template.ExtendedDescription = ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.PatternCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.PatternCode))) template.PatternCode = ParentEntity.PatternCode;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.PwxUniqueId))) template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(PersonnelEmployeePattern.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PersonnelEmployeePattern.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public PersonnelEmployeePattern AsPersonnelEmployeePattern()
            {
                PersonnelEmployeePattern template;
                // With a context, the new record is built through it with a fresh RecordId but no
                // defaults. Without one, the parameterless constructor sets no ID and no fields,
                // so uncopied strings stay null.
                if (ParentEntity.ParentContext != null) template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelEmployeePattern(false, true);
                else template = new PersonnelEmployeePattern();

                // Copying happens after the ID is assigned, and RecordId is not a copyable field,
                // so the copy never takes the source's ID. Copying PwxUniqueId gives the copy the
                // same value as its source unless that field is excluded.
                Into(template);
                return template;
            }
        }
        #endregion
    }
    #endregion

}
