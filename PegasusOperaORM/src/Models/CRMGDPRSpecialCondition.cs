using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The database model class for the data model corresponding to the database table "dmspeccnd".
    /// To be used as the database table for the "CRMGDPRSpecialCondition" instances for the data model.
    /// </summary>
    [Table("dmspeccnd")]
    public class CRMGDPRSpecialCondition : Core.CoreModelClass
    {

        #region *** Model class - Base Methods (used to initialise records) ***

        /// <summary>
        /// Returns the name of the database table corresponding to this data model.
        /// Returns "dmspeccnd".
        /// </summary>
        /// <returns>The name of the database table corresponding to this data model. Returns "dmspeccnd".</returns>
        public override string GetTableName()
        {
            // This value must match the Table attribute and GetDatabaseTableName. All three name
            // the same table.
            return "dmspeccnd";
        }

        /// <summary>
        /// Returns the name of the database table corresponding to this data model.
        /// Returns "dmspeccnd".
        /// </summary>
        /// <returns>The name of the database table corresponding to this data model. Returns "dmspeccnd".</returns>
        public static string GetDatabaseTableName()
        {
            // This is the static twin of GetTableName, for use when no instance is at hand, and it
            // must return the same name.
            return "dmspeccnd";
        }

        #endregion

        #region *** Model class - Additional Constructors***

        /// <summary>
        /// Default Constructor. Constructs an instance of CRMGDPRSpecialCondition.
        /// </summary>
        public CRMGDPRSpecialCondition() : base() { }

        /// <summary>
        /// CRMGDPRSpecialCondition constructor. Constructs an instance of CRMGDPRSpecialCondition with the corresponding parent context.
        /// </summary>
        /// <param name="parentContext">The parent context that this CRMGDPRSpecialCondition instance will be attached to.</param>
        /// <param name="setDefaultValues">Assigns the field values of this CRMGDPRSpecialCondition instance to their default values, if true.</param>
        /// <param name="setRecordNewId">Generates and assigns the the record's unique identifier for this CRMGDPRSpecialCondition instance, if true.</param>
        public CRMGDPRSpecialCondition(Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before either helper runs, so it is in place when defaults
            // and a new id are set. Defaults are applied before the id, and passing false for both
            // flags leaves every field at the CLR default.
            this.ParentContext = parentContext;
            if (setDefaultValues == true) this.SetDefaultValues();
            if (setRecordNewId == true) this.SetNewRecordId();
        }

        #endregion

        #region *** Model class - Utility Methods ***

        /// <summary>
        /// Sets the field values of this CRMGDPRSpecialCondition instance to their default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings are assigned so that these fields are never null. The required code
            // and description still need real values before the record passes the OperaRequired
            // checks.
            this.SpecialConditionCode = "";
            this.SpecialCondiitonDescription = "";
            this.Details = "";
            // Each date comes from a separate Now() call, so the creation and modification values
            // can differ by a tick.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // A value of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Generates and assigns the the record's unique identifier for this CRMGDPRSpecialCondition instance.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId, so calling it on a loaded record gives that
            // instance a new identity.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a CRMGDPRSpecialConditionCopyRecordRequest instance initialised to copy into the specified target CRMGDPRSpecialCondition instance.
        /// </summary>
        /// <returns>A CRMGDPRSpecialConditionCopyRecordRequest instance initialised to copy into the specified target CRMGDPRSpecialCondition instance.</returns>
        public CRMGDPRSpecialConditionCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here. The returned request holds this instance as the source, and
            // copying happens only when Into or AsCRMGDPRSpecialCondition is called. Because
            // values are read at that point, edits made to this instance between the two calls are
            // included.
            return new CRMGDPRSpecialConditionCopyRecordRequest(this);
        }

        /// <summary>
        /// The CRMGDPRSpecialConditionCopyRecordRequest class contains fields to create a copy of database fields of a CRMGDPRSpecialCondition instance.
        /// </summary>
        public class CRMGDPRSpecialConditionCopyRecordRequest
        {
            private CRMGDPRSpecialCondition ParentEntity { get; set; }
            private CRMGDPRSpecialCondition TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means every field in Fields is copied. Into treats a count
            /// of zero as "no restriction", not as "copy nothing".
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// CRMGDPRSpecialConditionCopyRecordRequest constructor. Constructs an instance of CRMGDPRSpecialConditionCopyRecordRequest.
            /// </summary>
            /// <param name="entity">The CRMGDPRSpecialCondition instance to copy from.</param>
            public CRMGDPRSpecialConditionCopyRecordRequest(CRMGDPRSpecialCondition entity)
            {
                // This entity is the source of every copy, and Into reads from it each time it is
                // called. A null entity will fail at the first field that Into reads.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specifies the fields to be copied. Those fields must only be included in the copy operation.
            /// </summary>
            /// <param name="field">The field(s) to be copied.</param>
            /// <param name="fields">The field(s) to be copied.</param>
            /// <returns>This copy request.</returns>
            public CRMGDPRSpecialConditionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier inclusion list rather than extending it, so calling
                // WithFields twice keeps only the fields from the second call. The first argument
                // is appended after the params array, which makes at least one field mandatory. A
                // repeated field appears twice in the list, which changes nothing because Into
                // only tests membership.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifies the fields that will NOT be copied.
            /// </summary>
            /// <param name="field">The fields(s) that will NOT be copied.</param>
            /// <param name="fields">The fields(s) that will NOT be copied.</param>
            /// <returns>This copy request.</returns>
            public CRMGDPRSpecialConditionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, this replaces any earlier exclusion list. An exclusion
                // always wins over an inclusion of the same field in Into.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Performs a copy operation into the specified CRMGDPRSpecialCondition instance.
            /// </summary>
            /// <param name="template">The target CRMGDPRSpecialCondition instance.</param>
            public void Into(CRMGDPRSpecialCondition template)
            {
                // Copies the 'Details' field (if necessary).
                if (!ExcludedFields.Contains(Fields.Details) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Details)))
                {
                    // Into copies only the four members of Fields. RecordId, RecordCreationDate,
                    // RecordLastModifiedDate and the CRMContactProcessingPurposes collection are
                    // never copied, so the target keeps its own identity and dates.
                    template.Details = ParentEntity.Details;
                }

                // Copies the 'RecordStatus' field (if necessary).
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                {
                    template.RecordStatus = ParentEntity.RecordStatus;
                }

                // Copies the 'SpecialCondiitonDescription' field (if necessary).
                if (!ExcludedFields.Contains(Fields.SpecialCondiitonDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialCondiitonDescription)))
                {
                    template.SpecialCondiitonDescription = ParentEntity.SpecialCondiitonDescription;
                }

                // Copies the 'SpecialConditionCode' field (if necessary).
                if (!ExcludedFields.Contains(Fields.SpecialConditionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialConditionCode)))
                {
                    template.SpecialConditionCode = ParentEntity.SpecialConditionCode;
                }
            }

            /// <summary>
            /// Constructs and returns a new an instance of CRMGDPRSpecialCondition equivalent at the point this method is called.
            /// </summary>
            /// <returns>The CRMGDPRSpecialCondition instance constructed.</returns>
            public CRMGDPRSpecialCondition AsCRMGDPRSpecialCondition()
            {
                CRMGDPRSpecialCondition result;
                // When the source has a parent context, the new record is obtained through that
                // context. When it has none, the parameterless constructor is used, which runs
                // neither SetDefaultValues nor SetNewRecordId. In that case the result has no new
                // RecordId, its dates stay at DateTime's default, and any field excluded from the
                // copy stays null or 0.
                if (ParentEntity.ParentContext != null) result = ((Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCRMGDPRSpecialCondition(false, true);
                else result = new CRMGDPRSpecialCondition();
                // The fields are copied after the target is created, so the copied values
                // overwrite whatever the creation step assigned to those fields.
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// The Fields defined in this enumeration refer to each of their corresponding model properties or fields in CRMGDPRSpecialCondition.
        /// For use in CRMGDPRSpecialCondition.CRMGDPRSpecialConditionCopyRecordRequest .
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member selects one property in Into. A new copyable property needs both a
            /// member here and a matching block in Into, or it will never be copied.
            /// </summary>
            Details,
            RecordStatus,
            SpecialCondiitonDescription,
            SpecialConditionCode
        }

        #endregion

        #region *** Model class - Properties ***

        /// <summary>
        /// Gets or sets the 'SpecialConditionCode' value.
        /// Maps to database column 'code' in table 'dmspeccnd'.
        /// </summary>
        [Column("code"), Display(Name = @"Special Condition Code"), OperaRequired(ErrorMessage = "Special Condition Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SpecialConditionCode { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property SpecialConditionCode instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'SpecialConditionCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// Gets or sets the 'SpecialCondiitonDescription' value.
        /// Maps to database column 'descript' in table 'dmspeccnd'.
        /// </summary>
        [Column("descript"), Display(Name = @"Special Condition Description"), OperaRequired(ErrorMessage = "Special Condition Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SpecialCondiitonDescription { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property SpecialCondiitonDescription instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'SpecialCondiitonDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Gets or sets the 'Details' value.
        /// Maps to database column 'details' in table 'dmspeccnd'.
        /// </summary>
        [Column("details"), Display(Name = @"Details")]
        public virtual string Details { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property Details instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'Details' instead.", true)]
        public virtual string _details { get; set; }

        /// <summary>
        /// Gets or sets the 'RecordCreationDate' value.
        /// Maps to database column 'datecreated' in table 'dmspeccnd'.
        /// </summary>
        [Column("datecreated"), Display(Name = @"Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property RecordCreationDate instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the 'RecordLastModifiedDate' value.
        /// Maps to database column 'datemodified' in table 'dmspeccnd'.
        /// </summary>
        [Column("datemodified"), Display(Name = @"Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property RecordLastModifiedDate instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the 'RecordStatus' value.
        /// Maps to database column 'state' in table 'dmspeccnd'.
        /// </summary>
        [Column("state"), Display(Name = @"State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Not mapped to the database.
        /// Obselete, use property RecordStatus instead.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Collection of CRMContactProcessingPurposes where this CRMGDPRSpecialCondition instance is the parent.
        /// </summary>
        [Display(Name = @"Collection of Processing Purposes")]
        public virtual ICollection<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }

        #endregion

        #region *** Model class - Computed Properties ***

        /// <summary>
        /// Gets or sets the 'RecordStatusType' value.
        /// An enumerated type corresponding to this CRMGDPRSpecialCondition instance's 'RecordStatus' value.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {

            get
            {
                // These numbers must stay in step with the values written by the setter below and
                // by SetDefaultValues.
                short _active = 1;
                short _deleted = 2;
                short _transaction = 3;
                // Maps the stored status to its enum: 1 is Active, 2 is Deleted and 3 is
                // Transaction. Any other stored value, including 0 or a negative number, yields
                // UnknownType rather than an exception.
                if (this.RecordStatus == _active) return RecordStatusTypes.Active;
                else if (this.RecordStatus == _deleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
            // UnknownType matches no case and leaves RecordStatus as it was, so reading
            // RecordStatusType afterwards can return a value other than the one just assigned.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion
    }
}
