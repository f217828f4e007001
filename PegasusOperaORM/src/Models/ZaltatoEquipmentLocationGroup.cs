using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Equipment Location Group (*.dmlocgrp)
    /// </summary>
    [Table("dmlocgrp")]
    public class ZaltatoEquipmentLocationGroup : CoreModelClass
    {
        #region Non-Constructive Methods

        /// <summary>
        /// Use this method to determine this object's database table name.
        /// </summary>
        public override string GetTableName()
            => GetDatabaseTableName();

        /// <summary>
        /// Use this static method to determine this object's database table name.
        /// </summary>
        public static string GetDatabaseTableName()
            => "dmlocgrp";

        #endregion Non-Constructive Methods

        #region Constructors

        /// <summary>
        /// Use this default constructor to create a standalone object that has no
        /// parent context.
        /// </summary>
        public ZaltatoEquipmentLocationGroup()
            : base()
        {
        }

        /// <summary>
        /// Use this constructor when you want to create an object with a specified parent context.
        /// </summary>
        /// <param name="parentContext">
        /// The parent context object that will have ownership of this object.
        ///</param>
        /// <param name="setDefaultValues">
        /// When set to 'true', default values will be initialized in bound and
        /// relevant fields.
        /// </param>
        /// <param name="setRecordNewId">
        /// When set to 'true', a new random unique identifier will be created
        /// for this object and added to the parent context as new entity data.
        /// For the added entity data to be persisted, the 'SaveChanges' method
        /// must be called explicitly.
        /// </param>
        public ZaltatoEquipmentLocationGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : this()
        {
            // Assigned before the optional steps so that SetDefaultValues and SetNewRecordId run
            // with the context already in place.
            this.ParentContext = parentContext;

            // Without this step, the strings stay null and the dates and state stay at their type
            // defaults. Null bound fields are ignored by the Core ORM.
            if (setDefaultValues)
            {
                this.SetDefaultValues();
            }

            // The record ID is set after the defaults. Passing true here adds the object to the
            // parent context as new entity data, which needs a later SaveChanges call to reach the
            // database.
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }

        #endregion Constructors

        #region Initialization of Default Values

        /// <summary>
        /// Use this method to initialize default values in bound and relevant fields.
        /// Default values are NOT applied until you call this method (i.e. this is an
        /// explicit application of default value data).
        /// Note that this method exists primarily because there are a large number of fields
        /// in the standard Opera 3 database tables that should not, by design, allow for
        /// or accommodate 'null' field values. All bound fields in the Core ORM are ignored
        /// when they are 'null'.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null are used, because the table's fields are not meant to
            // hold null and null bound fields are ignored.
            this.dmlocgrpCode = "";
            this.dmlocgrpDescription = "";
            // Now is called separately for each date, so the creation and last-modified values may
            // differ slightly rather than being one shared instant.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // A value of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            this.RecordStatus = 1;
        }

        #endregion Initialization of Default Values

        #region Initialization of Unique Record Identifiers

        /// <summary>
        /// Use this method to create, apply and add a new random unique identifier to
        /// this object.
        /// The new identifier will also be added to the parent context as new entity data,
        /// but the new entity data must be persisted using the 'SaveChanges' method before
        /// the modification will be reflected in the database.
        /// </summary>
        public void SetNewRecordId()
            => this.RecordId = this.NewId();

        #endregion Initialization of Unique Record Identifiers

        #region Copy Record

        /// <summary>
        /// Use this method to create a new table record that is a copy of this record.
        /// The set of fields that should be copied can be either all fields, or specific fields
        /// explicitly 'included' or 'excluded'.
        /// </summary>
        /// <returns>
        /// A 'ZaltatoEquipmentLocationGroupCopyRecordRequest' object is returned that has method chaining
        /// enabled to allow specification of the included/excluded fields. To create a new
        /// table record (i.e. a copy of this table record), call the 'AsZaltatoEquipmentLocationGroup'
        /// or the 'Into' method of the request object.
        /// </returns>
        public ZaltatoEquipmentLocationGroupCopyRecordRequest CopyRecord()
            => new ZaltatoEquipmentLocationGroupCopyRecordRequest(this);

        /// <summary>
        /// Encapsulates a request for copying a single 'ZaltatoEquipmentLocationGroup' object with support
        /// for indicating that only specific fields should be copied or explicit fields that should be excluded.
        /// </summary>
        public class ZaltatoEquipmentLocationGroupCopyRecordRequest
        {
            private ZaltatoEquipmentLocationGroup ParentEntity { get; set; }
            private ZaltatoEquipmentLocationGroup TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty included list means all fields are included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Class constructor.
            /// </summary>
            /// <param name="entity">
            /// The parent entity to be copied into another instance.
            /// </param>
            public ZaltatoEquipmentLocationGroupCopyRecordRequest(ZaltatoEquipmentLocationGroup entity)
            {
                // The source is kept by reference, so the values copied are those it holds when
                // Into runs, not when the request was created.
                ParentEntity = entity;
            }

            /// <summary>
            /// If called, this method causes the copy operation to copy only the specified fields
            /// from the parent entity (i.e. fields that are not specified will not be copied).
            /// </summary>
            /// <param name="field">
            /// The first selected field.
            /// </param>
            /// <param name="fields">
            /// Additional selected fields.
            /// </param>
            /// <returns>
            /// An object instance with support for request method chaining.
            /// </returns>
            public ZaltatoEquipmentLocationGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier included list instead of adding to it. The first
                // argument is appended after the params array, so the list order differs from the
                // call order; only membership matters to Into.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                // Returns the same request so that calls can be chained before Into or
                // AsZaltatoEquipmentLocationGroup.
                return this;
            }

            /// <summary>
            /// If called, this method causes the copy operation to copy only fields
            /// from the parent entity that are NOT specified (i.e. the specified fields
            /// will NOT be copied).
            /// </summary>
            /// <param name="field">
            /// The first selected field.
            /// </param>
            /// <param name="fields">
            /// Additional selected fields.
            /// </param>
            /// <returns>
            /// An object instance with support for request method chaining.
            /// </returns>
            public ZaltatoEquipmentLocationGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier excluded list. As with WithFields, the required
                // first argument guarantees the list is never empty after this call.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the 'ZaltatoEquipmentLocationGroup' object into an existing table record (i.e. actually
            /// copies field data as defined for the copy operation).
            /// </summary>
            /// <param name="template">
            /// The target 'ZaltatoEquipmentLocationGroup' object that will receive the copied field data.
            /// </param>
            public void Into(ZaltatoEquipmentLocationGroup template)
            {
                // A field is copied only when it is absent from the excluded list and the included
                // list is either empty or contains it. With no WithFields or ExceptFields call,
                // all three fields are copied. When a field appears in both lists, exclusion wins
                // and it is not copied. For example, WithFields(dmlocgrpCode, RecordStatus)
                // followed by ExceptFields(RecordStatus) copies only the code.
                if (!this.ExcludedFields.Contains(Fields.dmlocgrpCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmlocgrpCode))) template.dmlocgrpCode = this.ParentEntity.dmlocgrpCode;
                if (!this.ExcludedFields.Contains(Fields.dmlocgrpDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmlocgrpDescription))) template.dmlocgrpDescription = this.ParentEntity.dmlocgrpDescription;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Copies the 'ZaltatoEquipmentLocationGroup' object into a new 'ZaltatoEquipmentLocationGroup' instance.
            /// </summary>
            /// <returns>
            /// A new, populated 'ZaltatoEquipmentLocationGroup' instance.
            /// </returns>
            public ZaltatoEquipmentLocationGroup AsZaltatoEquipmentLocationGroup()
            {
                ZaltatoEquipmentLocationGroup template;
                
                // The context of the source record decides which path is used. The new record
                // shares that context, or has none if the source has none.
                if(this.ParentEntity.ParentContext != null)
                {
                    // With a context, the target is created without defaults but with a new record
                    // ID, so it is added to the context as new entity data. Its dates stay at
                    // their unset values because Into does not copy them, and it still needs
                    // SaveChanges to be persisted.
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoEquipmentLocationGroup(false, true);
                }
                else
                {
                    // Without a context, the target gets neither defaults nor a record ID. Only
                    // the fields chosen for the copy are populated.
                    template = new ZaltatoEquipmentLocationGroup();
                }

                // Runs after the target is created, so copied values overwrite anything the
                // factory set on the same fields.
                this.Into(template);

                return template;
            }
        }

        #endregion Copy Record
        #region Data Model Attributes

        /// <summary>
        /// This enumeration contains a list of all bound fields defined for this table type.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// This identifier can be used to define explicit sort rules (e.g. 'MySortRule[Fields.dmlocgrpCode] = "DESC;2"').
            /// See <see cref="CoreModelClass.DefineSorting(Dictionary{Enum, String})">DefineSorting</see> and
            /// <see cref="CoreModelClass.DataModelSortingRule">DataModelSortingRule</see>
            /// </summary>
            dmlocgrpCode = 0,

            /// <summary>
            /// This identifier can be used to define explicit sort rules (e.g. 'MySortRule[Fields.dmlocgrpDescription] = "DESC;2"').
            /// See <see cref="CoreModelClass.DefineSorting(Dictionary{Enum, String})">DefineSorting</see> and
            /// <see cref="CoreModelClass.DataModelSortingRule">DataModelSortingRule</see>
            /// </summary>
            dmlocgrpDescription = 1,

            /// <summary>
            /// This identifier can be used to define explicit sort rules (e.g. 'MySortRule[Fields.RecordStatus] = "DESC;2"').
            /// See <see cref="CoreModelClass.DefineSorting(Dictionary{Enum, String})">DefineSorting</see> and
            /// <see cref="CoreModelClass.DataModelSortingRule">DataModelSortingRule</see>
            /// </summary>
            RecordStatus = 2,
        }

        #endregion Data Model Attributes
        #region Bound Properties

        /// <summary>
        /// This field is bound (indirectly) to database table column '*.dmlocgrp.code' and
        /// to class property '<see cref="dmlocgrpCode"/>' and can be used to read or write
        /// table field values. Look for business rules enforced by custom C# code in a
        /// separate code-behind file (i.e., in an adjacent text file with the same class
        /// name and a file extension '.cs').
        /// </summary>
        [Column("code")]
        [Display(Name = "Code")]
        public virtual string dmlocgrpCode { get; set; }

        /// <summary>
        /// This (obsolete) field property is no longer bound to any database field and is retained for
        /// backwards compatibility only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmlocgrpCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// This field is bound (indirectly) to database table column '*.dmlocgrp.descript' and
        /// to class property '<see cref="dmlocgrpDescription"/>' and can be used to read or write
        /// table field values. Look for business rules enforced by custom C# code in a
        /// separate code-behind file (i.e., in an adjacent text file with the same class
        /// name and a file extension '.cs').
        /// </summary>
        [Column("descript")]
        [Display(Name = "Description")]
        public virtual string dmlocgrpDescription { get; set; }

        /// <summary>
        /// This (obsolete) field property is no longer bound to any database field and is retained for
        /// backwards compatibility only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmlocgrpDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// This field is bound (indirectly and implicitly) to the Opera record table field
        /// '*.dmlocgrp.datecreated' and to class property '<see cref="RecordCreationDate"/>'.
        /// Use this field if you want to access the creation date for this table record.
        /// Look for business rules enforced by custom C# code in a separate code-behind file
        /// (i.e., in an adjacent text file with the same class name and a file extension '.cs').
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(
            ErrorMessage = "Date created must be specified",
            DataType = OperaRequiredAttributeDataTypes.DateType
        )]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// This (obsolete) field property is no longer bound to any database field and is retained for
        /// backwards compatibility only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// This field is bound (indirectly and implicitly) to the Opera record table field
        /// '*.dmlocgrp.datemodified' and to class property '<see cref="RecordLastModifiedDate"/>'.
        /// Use this field if you want to access the last-modified date for this table record.
        /// Look for business rules enforced by custom C# code in a separate code-behind file
        /// (i.e., in an adjacent text file with the same class name and a file extension '.cs').
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(
            ErrorMessage = "Date modified must be specified",
            DataType = OperaRequiredAttributeDataTypes.DateType
        )]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// This (obsolete) field property is no longer bound to any database field and is retained for
        /// backwards compatibility only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// This field is bound (indirectly) to database table column '*.dmlocgrp.state' and
        /// to class property '<see cref="RecordStatus"/>' and can be used to read or write
        /// table field values. Look for business rules enforced by custom C# code in a
        /// separate code-behind file (i.e., in an adjacent text file with the same class
        /// name and a file extension '.cs').
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(
            ErrorMessage = "State must be specified",
            DataType = OperaRequiredAttributeDataTypes.SmallIntegerType
        )]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// This (obsolete) field property is no longer bound to any database field and is retained for
        /// backwards compatibility only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion Bound Properties
        #region Extended Properties

        /// <summary>
        /// This 'computed' field property represents extended (Core ORM-specific) field behavior
        /// implemented through the use of managed C# code extensions. It enables a field to abstract
        /// a user-defined 'enumerated' data type value while remaining backwards-compatible with Opera's
        /// built-in language support for these field types.
        /// The field uses property 'RecordStatus' to represent the number value of the designated
        /// RecordStatusTypes enumeration value. This computed field requires the DelegateDecompiler package.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These numbers must match the values written by the setter below and the default
                // of 1 in SetDefaultValues. Changing one without the others breaks the round trip
                // between RecordStatus and RecordStatusType.
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;
                
                // Any stored number other than 1, 2 or 3, including 0 on an object whose defaults
                // were never set, reads back as UnknownType rather than throwing.
                if(this.RecordStatus == active) return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Writes only through RecordStatus, the mapped column. This property itself is not
            // mapped.
            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction, UnknownType
                // or any other value leaves the stored number as it was, so reading
                // RecordStatusType back can differ from what was just set.
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
                }
            }
        }

        #endregion Extended Properties
    }
}
