using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// Create a new table to hold our definition EDI fields on our EDI Edition Dialog EDifactPageWindow
    /// </summary>
    [Table("lelem")]
    public class EditionEdiFieldElement : CoreModelClass
    {
        /// <summary>
        /// Inherits from CoreModelClass for generic db access methods and properties. Return table name - used for SQL access
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute on the class, since SQL access uses this name
            // directly.
            return "lelem";
        }

        /// <summary>
        /// Inherits from CoreModelClass for generic db access methods and properties.  Return table name - used for SQL access
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers without an instance. Keep the two names
            // identical.
            return "lelem";
        }

        #region (De)Constructor + Set Defaults
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public EditionEdiFieldElement()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public EditionEdiFieldElement(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // This constructor is used for any entities passed to EF
            ParentContext = parentContext;

            // Defaults and the new id are set independently. A caller may request an id without
            // defaults, as AsEditionEdiFieldElement does.
            if (setDefaultValues) SetDefaultValues();    // This is only set when new rows are created from Maintenance Windows.  Otherwise defaults SHOULD not be set.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings start as empty text rather than null so new rows fit the char columns.
        /// RecordStatus 1 reads as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            FieldName = "";
            FieldDescription = "";
            FieldType = "";
            FieldValidation = "";
            FieldMandatory = "";
            FieldUsesMemo = "";
            // Now() is called twice, so the created and modified stamps come from separate calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId. Call it only on a record that will be inserted as new.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        #endregion

        public EditionEdiFieldElementCopyRecordRequest CopyRecord()
        {
            return new EditionEdiFieldElementCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent copy builder. Choose the fields with WithFields and/or ExceptFields, then apply
        /// them to an existing record with Into, or to a new one with AsEditionEdiFieldElement.
        /// </summary>
        public class EditionEdiFieldElementCopyRecordRequest
        {
            private EditionEdiFieldElement ParentEntity { get; }
            private EditionEdiFieldElement TemplateSalesAccount { get; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public EditionEdiFieldElementCopyRecordRequest(EditionEdiFieldElement entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier include list rather than adding to it, so chaining
            /// WithFields twice keeps only the second set. The required first parameter means the
            /// list is never empty after a call, so calling this always narrows the copy.
            /// </summary>
            public EditionEdiFieldElementCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces any earlier exclude list. Exclusions are checked before
            /// inclusions in Into, so they always win.
            /// </summary>
            public EditionEdiFieldElementCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(EditionEdiFieldElement template)
            {
                // An excluded field is never copied, even when it is also listed in WithFields. An
                // empty include list means copy every field. Example: WithFields(FieldName,
                // FieldType) with ExceptFields(FieldType) copies only FieldName. RecordId,
                // RecordCreationDate and RecordLastModifiedDate are never copied, so the target
                // keeps its own identity and audit dates.
                if (!ExcludedFields.Contains(Fields.FieldDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldDecimalPlaces))) template.FieldDecimalPlaces = ParentEntity.FieldDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.FieldDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldDescription))) template.FieldDescription = ParentEntity.FieldDescription;
                if (!ExcludedFields.Contains(Fields.FieldLength) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldLength))) template.FieldLength = ParentEntity.FieldLength;
                if (!ExcludedFields.Contains(Fields.FieldMandatory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldMandatory))) template.FieldMandatory = ParentEntity.FieldMandatory;
                if (!ExcludedFields.Contains(Fields.FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName))) template.FieldName = ParentEntity.FieldName;
                if (!ExcludedFields.Contains(Fields.FieldType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldType))) template.FieldType = ParentEntity.FieldType;
                if (!ExcludedFields.Contains(Fields.FieldUsesMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldUsesMemo))) template.FieldUsesMemo = ParentEntity.FieldUsesMemo;
                if (!ExcludedFields.Contains(Fields.FieldValidation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldValidation))) template.FieldValidation = ParentEntity.FieldValidation;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public EditionEdiFieldElement AsEditionEdiFieldElement()
            {
                // With a context, the new record gets a fresh RecordId but no defaults, so its
                // dates stay at DateTime's default value unless set later. Without a context, the
                // parameterless constructor leaves RecordId unset and the string fields null. In
                // both cases the copied fields then overwrite whatever the target holds.
                EditionEdiFieldElement template = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiFieldElement(false, true) : new EditionEdiFieldElement();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Each member selects one copyable property in Into. A new member is only copied once a
        /// matching line is added there.
        /// </summary>
        public enum Fields
        {
            FieldDecimalPlaces,
            FieldDescription,
            FieldLength,
            FieldMandatory,
            FieldName,
            FieldType,
            FieldUsesMemo,
            FieldValidation,
            RecordStatus,
        }

        #region Properties

        ///<summary>
        ///Property: FieldName
        ///Attribute Type: char(40) 
        ///</summary>		
        [Column("le_field")]
        [Display(Name = "Field Name")]
        /// <summary>
        /// Property: FieldName
        /// Attribute Type: char(40) 
        /// ORM Mapped To - FieldName
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldName { get; set; }

        /// <summary>
        /// NotMapped keeps this out of the table mapping. Obsolete with error set to true makes any
        /// use a compile error, so callers must move to FieldName.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldName' instead.", true)]
        /// <summary>
        /// Property: FieldName
        /// Attribute Type: char(40) 
        /// ORM Mapped To - FieldName
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_field { get; set; }



        ///<summary>
        ///Property: FieldDescription
        ///Attribute Type: char(40) 
        ///</summary>		
        [Column("le_desc")]
        [Display(Name = "Field Description")]
        /// <summary>
        /// Property: FieldDescription
        /// Attribute Type: char(40) 
        /// ORM Mapped To - FieldDescription
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldDescription { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldDescription.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldDescription' instead.", true)]
        /// <summary>
        /// Property: FieldDescription
        /// Attribute Type: char(40) 
        /// ORM Mapped To - FieldDescription
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_desc { get; set; }



        ///<summary>
        ///Property: FieldLength
        ///Attribute Type: decimal(3,0)
        ///</summary>		
        [Column("le_length")]
        [Display(Name = "Field Length")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        /// <summary>
        /// Property: FieldLength
        /// Attribute Type: decimal(3,0)
        /// ORM Mapped To - FieldLength
        /// OperaORM derived property
        /// </summary>
        public virtual decimal FieldLength { get; set; }

        /// <summary>
        /// As with the other legacy names, any use fails to compile. FieldLength is the mapped
        /// property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldLength' instead.", true)]
        /// <summary>
        /// Property: FieldLength
        /// Attribute Type: decimal(3,0)
        /// ORM Mapped To - FieldLength
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual decimal _le_length { get; set; }



        ///<summary>
        ///Property: FieldDecimalPlaces
        ///Attribute Type: decimal(3,0)
        ///</summary>		
        [Column("le_dps")]
        [Display(Name = "Field Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        /// <summary>
        /// Property: FieldDecimalPlaces
        /// Attribute Type: decimal(3,0)
        /// ORM Mapped To - FieldDecimalPlaces
        /// OperaORM derived property
        /// </summary>
        public virtual decimal FieldDecimalPlaces { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldDecimalPlaces.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldDecimalPlaces' instead.", true)]
        /// <summary>
        /// Property: FieldDecimalPlaces
        /// Attribute Type: decimal(3,0)
        /// ORM Mapped To - FieldDecimalPlaces
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual decimal _le_dps { get; set; }



        ///<summary>
        ///Property: FieldType
        ///Attribute Type: char(1) 
        ///</summary>		
        [Column("le_type")]
        [Display(Name = "Field Type")]
        /// <summary>
        /// Property: FieldType
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldType
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldType { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldType.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldType' instead.", true)]
        /// <summary>
        /// Property: FieldType
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldType
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_type { get; set; }



        ///<summary>
        ///Property: FieldValidation
        ///Attribute Type: char(1) 
        ///</summary>		
        [Column("le_valid")]
        [Display(Name = "Field Validation")]
        /// <summary>
        /// Property: FieldValidation
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldValidation
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldValidation { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldValidation.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldValidation' instead.", true)]
        /// <summary>
        /// Property: FieldValidation
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldValidation
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_valid { get; set; }



        ///<summary>
        ///Property: FieldMandatory
        ///Attribute Type: char(1) 
        ///</summary>		
        [Column("le_mancon")]
        [Display(Name = "Field Mandatory")]
        /// <summary>
        /// Property: FieldMandatory
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldMandatory
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldMandatory { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldMandatory.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldMandatory' instead.", true)]
        /// <summary>
        /// Property: FieldMandatory
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldMandatory
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_mancon { get; set; }



        ///<summary>
        ///Property: FieldUsesMemo
        ///Attribute Type: char(1) 
        ///</summary>		
        [Column("le_memo")]
        [Display(Name = "Field Uses Memo?")]
        /// <summary>
        /// Property: FieldUsesMemo
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldUsesMemo
        /// OperaORM derived property
        /// </summary>
        public virtual string FieldUsesMemo { get; set; }

        /// <summary>
        /// Legacy name; any use fails to compile. Use FieldUsesMemo.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FieldUsesMemo' instead.", true)]
        /// <summary>
        /// Property: FieldUsesMemo
        /// Attribute Type: char(1) 
        /// ORM Mapped To - FieldUsesMemo
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual string _le_memo { get; set; }


        ///<summary>
        ///Property: RecordCreationDate
        ///Attribute Type: datetime
        ///</summary>		
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        /// <summary>
        /// Property: RecordCreationDate
        /// Attribute Type: datetime
        /// ORM Mapped To - RecordCreationDate
        /// OperaORM derived property
        /// </summary>
        public virtual DateTime RecordCreationDate { get; set; }


        ///Property: _datecreated
        ///Attribute Type: datetime
        ///</summary>		
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        /// <summary>
        /// Property: RecordCreationDate
        /// Attribute Type: datetime
        /// ORM Mapped To - RecordCreationDate
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual DateTime _datecreated { get; set; }



        ///<summary>
        ///Property: RecordLastModifiedDate
        ///Attribute Type: datetime
        ///</summary>		
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        /// <summary>
        /// Property: RecordLastModifiedDate
        /// Attribute Type: datetime
        /// ORM Mapped To - RecordLastModifiedDate
        /// OperaORM derived property
        /// </summary>
        public virtual DateTime RecordLastModifiedDate { get; set; }


        ///Property: _datemodified
        ///Attribute Type: datetime
        ///</summary>		
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        /// <summary>
        /// Property: RecordLastModifiedDate
        /// Attribute Type: datetime
        /// ORM Mapped To - RecordLastModifiedDate
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual DateTime _datemodified { get; set; }



        ///<summary>
        ///Property: RecordStatus
        ///Attribute Type: smallint
        ///</summary>		
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        /// <summary>
        /// Property: RecordStatus
        /// Attribute Type: smallint
        /// ORM Mapped To - RecordStatus
        /// OperaORM derived property
        /// </summary>
        public virtual short RecordStatus { get; set; }


        ///Property: _state
        ///Attribute Type: smallint
        ///</summary>		
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        /// <summary>
        /// Property: RecordStatus
        /// Attribute Type: smallint
        /// ORM Mapped To - RecordStatus
        /// Legacy Opera SQL SE property
        /// </summary>
        public virtual short _state { get; set; }



        [NotMapped]
        [DelegateDecompiler.Computed]
        public OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // Maps the stored smallint to the enum: 1 is Active, 2 is Deleted, 3 is Transaction.
            // Any other value, including 0 on a record built without defaults, gives UnknownType.
            get
            {
                // Plain local constants keep the comparisons translatable by the Computed
                // attribute. These values must stay in step with the numbers written by the setter
                // and by SetDefaultValues.
                short recordStatusActive = 1;
                short recordStatusDeleted = 2;
                short recordStatusTransaction = 3;

                if (RecordStatus == recordStatusActive) return OperaORM.Core.RecordStatusTypes.Active;
                if (RecordStatus == recordStatusDeleted) return OperaORM.Core.RecordStatusTypes.Deleted;
                if (RecordStatus == recordStatusTransaction) return OperaORM.Core.RecordStatusTypes.Transaction;
                return OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back. Setting Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property after such a set may not return the
            // value that was set.
            set
            {
                if (value == OperaORM.Core.RecordStatusTypes.Active)
                {
                    RecordStatus = 1;
                }
                else if (value == OperaORM.Core.RecordStatusTypes.Deleted)
                {
                    RecordStatus = 2;
                }
            }
        }
        #endregion
    }
}
