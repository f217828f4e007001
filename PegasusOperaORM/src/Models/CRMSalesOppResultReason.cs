using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents an data model for table dmsreason which is mapped to 
    /// the view CRM.ORMDmsReason.
    /// <br />
    /// <br />Model Columns:
    /// <ul>
    /// <li><term>SalesOppResultReasonCode</term><description>code</description></li>
    /// <li><term>SalesOppResultReasonDescription</term><description>descript</description></li>
    /// <li><term>RecordCreationDate</term><description>datecreated</description></li>
    /// <li><term>RecordLastModifiedDate</term><description>datemodified</description></li>
    /// <li><term>RecordStatus</term><description>state</description></li>
    /// </ul>
    /// </summary>
    [Table( "dmsreason" )]
    public class CRMSalesOppResultReason : CoreModelClass
    {
        /// <summary>
        /// Must return the same name as the [Table] attribute and GetDatabaseTableName, so that
        /// instance-level and type-level lookups agree on "dmsreason".
        /// </summary>
        public override string GetTableName() => "dmsreason";

        /// <summary>
        /// 'new' hides the base static member rather than overriding it. Calls made through
        /// CoreModelClass get the base version, not "dmsreason".
        /// </summary>
        public static new string GetDatabaseTableName() => "dmsreason";

        /// <summary>
        /// Initializes a new instance of CRMSalesOppResultReason
        /// <br />
        /// <br />This shall be used only for Queries, Ordering, New Entry, External checks, etc.
        /// </summary>
        public CRMSalesOppResultReason() { }

        /// <summary>
        /// Initializes a new instance of CRMSalesOppResultReason
        /// </summary>
        /// <param name="parentContext">The instance of CompanyDatabse object contains this instance.</param>
        /// <param name="setDefaultValues">Set the default values to the properties.</param>
        /// <param name="setRecordNewId">Set the RecordId property to new value.</param>
        public CRMSalesOppResultReason( CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId )
        {
            // The context is stored before the optional steps run. AsCRMSalesOppResultReason
            // relies on a non-null ParentContext to build copies through CompanyDatabase.
            ParentContext = parentContext;
            // Defaults and the new id are set independently. The parameterless constructor sets
            // neither, so such an instance keeps null strings, DateTime.MinValue dates and status
            // 0 (UnknownType).
            if ( setDefaultValues )
                SetDefaultValues();
            if ( setRecordNewId )
                SetNewRecordId();
        }

        /// <summary>
        /// Initialize the instance properties with default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Required text columns start as empty strings rather than null. OperaRequired still
            // sees them as unspecified until a value is given.
            SalesOppResultReasonCode = "";
            SalesOppResultReasonDescription = "";
            // Now() is called twice, so the creation and modified stamps are two separate reads
            // and need not be identical.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value the RecordStatusType getter maps to Active, so new records start
            // active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set the RecordId property to new value.
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId is replaced. Field values and dates are left as they are.
            RecordId = NewId();
        }

        /// <summary>
        /// Get a new instance of CRMSalesOppResultReasonCopyRecordRequest for copying the current entity content into 
        /// another entity.
        /// </summary>
        /// <returns>
        /// New instance of target model
        /// </returns>
        public CRMSalesOppResultReasonCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so by
            // default every field in the Fields enum is copied.
            return new CRMSalesOppResultReasonCopyRecordRequest( this );
        }

        /// <summary>
        /// Get/Set the SalesOppResultReasonCode property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Sales Opp Reason Code</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Required:</term><description>Yes</description></li>
        /// <li><term>Mapped Database Column:</term><description>code</description></li>
        /// </ul>
        /// </summary>
        [Column( "code" )]
        [Display( Name = "Sales Opp Reason Code" )]
        [OperaRequired( ErrorMessage = "Sales Opp Reason Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType )]
        public virtual string SalesOppResultReasonCode { get; set; }

        /// <summary>
        /// Passing true to Obsolete makes any use of this old column-named alias a compile error.
        /// [NotMapped] keeps it out of the table mapping.
        /// </summary>
        [Obsolete( "Use property 'SalesOppResultReasonCode' instead.", true )]
        [NotMapped]
        public virtual string _code { get; set; }

        /// <summary>
        /// Get/Set the SalesOppResultReasonDescription property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Sales Opp Reason Description</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Required:</term><description>Yes</description></li>
        /// <li><term>Mapped Database Column:</term><description>descript</description></li>
        /// </ul>
        /// </summary>
        [Column( "descript" )]
        [Display( Name = "Sales Opp Reason Description" )]
        [OperaRequired( ErrorMessage = "Sales Opp Reason Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType )]
        public virtual string SalesOppResultReasonDescription { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped to any column.
        /// </summary>
        [Obsolete( "Use property 'SalesOppResultReasonDescription' instead.", true )]
        [NotMapped]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Get/Set the RecordCreationDate property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Date created</description></li>
        /// <li><term>Type:</term><description>DateTime</description></li>
        /// <li><term>Required:</term><description>Yes</description></li>
        /// <li><term>Mapped Database Column:</term><description>datecreated</description></li>
        /// </ul>
        /// </summary>
        [Column( "datecreated" )]
        [Display( Name = "Date created" )]
        [OperaRequired( ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped to any column.
        /// </summary>
        [Obsolete( "Use property 'RecordCreationDate' instead.", true )]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Get/Set the RecordLastModifiedDate property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Date modified</description></li>
        /// <li><term>Type:</term><description>DateTime</description></li>
        /// <li><term>Required:</term><description>Yes</description></li>
        /// <li><term>Mapped Database Column:</term><description>datemodified</description></li>
        /// </ul>
        /// </summary>
        [Column( "datemodified" )]
        [Display( Name = "Date modified" )]
        [OperaRequired( ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped to any column.
        /// </summary>
        [Obsolete( "Use property 'RecordLastModifiedDate' instead.", true )]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Get/Set the RecordStatus property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>State</description></li>
        /// <li><term>Type:</term><description>short</description></li>
        /// <li><term>Required:</term><description>Yes</description></li>
        /// <li><term>Mapped Database Column:</term><description>state</description></li>
        /// </ul>
        /// </summary>
        [Column( "state" )]
        [Display( Name = "State" )]
        [OperaRequired( ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped to any column.
        /// </summary>
        [Obsolete( "Use property 'RecordStatus' instead.", true )]
        [NotMapped]
        public virtual short _state { get; set; }

        /// <summary>
        /// Collection of CRMSalesProject Entities relate to this CRMSalesOppResultReason Entity
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Collection of Sales Projects</description></li>
        /// <li><term>Type:</term><description>ICollection&lt;CRMSalesProject&gt;</description></li>
        /// </ul>
        /// </summary>
        [Display( Name = "Collection of Sales Projects" )]
        public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }

        /// <summary>
        /// Get or Set the value of RecordStatus property casted to be a RecordStatusTypes value
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short intActive = 1;
                short intDeleted = 2;
                short intTransaction = 3;

                // Any value other than 1, 2 or 3, including 0 on an uninitialised instance, reads
                // as UnknownType.
                if ( RecordStatus == intActive )
                    return RecordStatusTypes.Active;
                else if ( RecordStatus == intDeleted )
                    return RecordStatusTypes.Deleted;
                else if ( RecordStatus == intTransaction )
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Setting Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property back can differ from the value that
            // was set.
            set
            {
                switch ( value )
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

        /// <summary>
        /// Class CRMSalesOppResultReasonCopyRecordRequest serves a way for
        /// copying the entity content into another entity.
        /// </summary>
        public class CRMSalesOppResultReasonCopyRecordRequest
        {
            /// <summary>
            /// The entity whose values are read. Copying happens when Into runs, not when the
            /// request is created, so later edits to the source are picked up.
            /// </summary>
            private CRMSalesOppResultReason ParentEntity { get; set; }
            private CRMSalesOppResultReason TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty IncludedFields means "all fields". Any entry turns it into a whitelist.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>Initializes a new instance of CRMSalesOppResultReasonCopyRecordRequest</summary>
            /// <param name="entity">an instance of parent entity to be copied its content</param>
            public CRMSalesOppResultReasonCopyRecordRequest( CRMSalesOppResultReason entity )
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Set the Fields which should be only copied and exclude other
            /// </summary>
            /// <param name="field">Only this field will be copied strictly and no other field, at least one field needs to be mentioned.</param>
            /// <param name="fields">List of fields to be copied strictly and no other field</param>
            /// <returns>The copy request instance itself</returns>
            public CRMSalesOppResultReasonCopyRecordRequest WithFields( Fields field, params Fields[] fields )
            {
                // Replaces rather than appends, so a second WithFields call discards the first.
                // The mandatory first argument guarantees the list ends up non-empty. Duplicates
                // are harmless because the list is only tested with Contains.
                IncludedFields = fields.ToList();
                IncludedFields.Add( field );
                return this;
            }

            /// <summary>
            /// Set the Fields which should be excluded from copying and copy all others
            /// </summary>
            /// <param name="field">Field to be excluded, at least one field needs to be mentioned.</param>
            /// <param name="fields">List of fields to be excluded</param>
            /// <returns>The copy request instance itself</returns>
            public CRMSalesOppResultReasonCopyRecordRequest ExceptFields( Fields field, params Fields[] fields )
            {
                // Replaces any previous exclusion list. The leading parameter makes sure at least
                // one field is excluded.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add( field );
                return this;
            }

            /// <summary>
            /// Copy the parent entity to the target entity with applying all copying request rules.
            /// </summary>
            /// <param name="template">The target entity that's the parent entity content should be copied in.</param>
            public void Into( CRMSalesOppResultReason template )
            {
                // Exclusion wins over inclusion. For example,
                // WithFields(RecordStatus).ExceptFields(RecordStatus) copies nothing. Dates and
                // RecordId are never copied, so the target keeps its own.
                if ( !ExcludedFields.Contains( Fields.RecordStatus ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus )) )
                    template.RecordStatus = ParentEntity.RecordStatus;
                if ( !ExcludedFields.Contains( Fields.SalesOppResultReasonCode ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SalesOppResultReasonCode )) )
                    template.SalesOppResultReasonCode = ParentEntity.SalesOppResultReasonCode;
                if ( !ExcludedFields.Contains( Fields.SalesOppResultReasonDescription ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SalesOppResultReasonDescription )) )
                    template.SalesOppResultReasonDescription = ParentEntity.SalesOppResultReasonDescription;
            }

            /// <summary>
            /// Create a new instance of CRMSalesOppResultReason and copy the parent enitity content to it with applying all copying request rules.
            /// </summary>
            /// <returns>New instance of CRMSalesOppResultReason contains the copied content.</returns>
            public CRMSalesOppResultReason AsCRMSalesOppResultReason()
            {
                // With a context, the copy comes from the factory with defaults off and a new id
                // on. Without one, the copy has no defaults and no id. Either way, only fields
                // chosen by Into are filled.
                CRMSalesOppResultReason entity;
                if ( ParentEntity.ParentContext != null )
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMSalesOppResultReason( false, true );
                else
                    entity = new CRMSalesOppResultReason();
                // Into runs after construction so copied values overwrite whatever the factory
                // set.
                Into( entity );
                return entity;
            }

        }

        /// <summary>
        /// Copy request Fields option used to define the Included/Excluded fields.
        /// </summary>
        public enum Fields { RecordStatus, SalesOppResultReasonCode, SalesOppResultReasonDescription }
    }
}
