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
    /// Represents an data model for table dmsrvpo which is mapped to 
    /// the view ZALTATO.ORMSrvPo.
    /// <br />
    /// <br />Model Columns:
    /// <ul>
    /// <li><term>dmsrvpoContractId</term><description>servid</description></li>
    /// <li><term>dmsrvpoSupplierRef</term><description>supplier</description></li>
    /// <li><term>OurReference</term><description>trref</description></li>
    /// <li><term>dmsrvpoSupplierReference</term><description>supref</description></li>
    /// <li><term>LicenceReference</term><description>licence</description></li>
    /// <li><term>dmsrvpoStartDate</term><description>startdate</description></li>
    /// <li><term>ExpiryDate</term><description>expiry</description></li>
    /// <li><term>dmsrvpoNotes</term><description>cnotes</description></li>
    /// <li><term>dmsrvpoDescription</term><description>descript</description></li>
    /// <li><term>RecordCreationDate</term><description>datecreated</description></li>
    /// <li><term>RecordLastModifiedDate</term><description>datemodified</description></li>
    /// <li><term>RecordStatus</term><description>state</description></li>
    /// </ul>
    /// </summary>
    [Table( "dmsrvpo" )]
    public class ZaltatoServiceContractPo : CoreModelClass
    {
        /// <summary>
        /// Kept equal to the [Table] name and GetDatabaseTableName so that both lookups resolve to
        /// "dmsrvpo".
        /// </summary>
        public override string GetTableName() => "dmsrvpo";

        /// <summary>
        /// Hides, not overrides, the base static member. Callers typed as CoreModelClass do not
        /// reach this value.
        /// </summary>
        public static new string GetDatabaseTableName() => "dmsrvpo";

        /// <summary>
        /// Initializes a new instance of ZaltatoServiceContractPo
        /// <br />
        /// <br />This shall be used only for Queries, Ordering, New Entry, External checks, etc.
        /// </summary>
        public ZaltatoServiceContractPo() { }

        /// <summary>
        /// Initializes a new instance of ZaltatoServiceContractPo
        /// </summary>
        /// <param name="parentContext">The instance of CompanyDatabse object contains this instance.</param>
        /// <param name="setDefaultValues">Set the default values to the properties.</param>
        /// <param name="setRecordNewId">Set the RecordId property to new value.</param>
        public ZaltatoServiceContractPo( CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId )
        {
            // Stored first so the factory in AsZaltatoServiceContractPo can be reached through
            // ParentContext.
            ParentContext = parentContext;
            // Each flag is independent. The parameterless constructor leaves strings null,
            // required dates at DateTime.MinValue and status 0.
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
            // Every string column starts empty instead of null. dmsrvpoContractId stays 0, and the
            // two nullable dates stay null because no default is set for them.
            dmsrvpoSupplierRef = "";
            OurReference = "";
            dmsrvpoSupplierReference = "";
            LicenceReference = "";
            dmsrvpoNotes = "";
            dmsrvpoDescription = "";
            // Two separate Now() reads, so the creation and modified stamps may differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 maps to Active in RecordStatusType, so new purchase orders start active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set the RecordId property to new value.
        /// </summary>
        public void SetNewRecordId()
        {
            // Assigns only RecordId. All other values stay as they are.
            RecordId = NewId();
        }

        /// <summary>
        /// Get a new instance of ZaltatoServiceContractPoCopyRecordRequest for copying the current entity content into 
        /// another entity.
        /// </summary>
        /// <returns>
        /// New instance of target model
        /// </returns>
        public ZaltatoServiceContractPoCopyRecordRequest CopyRecord()
        {
            // A new request with empty lists copies all ten fields listed in the Fields enum.
            return new ZaltatoServiceContractPoCopyRecordRequest( this );
        }

        /// <summary>
        /// Get/Set the dmsrvpoContractId property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Contract ID</description></li>
        /// <li><term>Type:</term><description>int</description></li>
        /// <li><term>Mapped Database Column:</term><description>servid</description></li>
        /// </ul>
        /// </summary>
        [Column( "servid" )]
        [Display( Name = "Contract ID" )]
        public virtual int dmsrvpoContractId { get; set; }

        /// <summary>
        /// Obsolete with error set: referencing this old column-named alias fails compilation. It
        /// is excluded from mapping.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoContractId' instead.", true )]
        [NotMapped]
        public virtual int _servid { get; set; }

        /// <summary>
        /// Get/Set the dmsrvpoSupplierRef property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Supplier Ref.</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>supplier</description></li>
        /// </ul>
        /// </summary>
        [Column( "supplier" )]
        [Display( Name = "Supplier Ref." )]
        public virtual string dmsrvpoSupplierRef { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoSupplierRef' instead.", true )]
        [NotMapped]
        public virtual string _supplier { get; set; }

        /// <summary>
        /// Get/Set the OurReference property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Our Reference</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>trref</description></li>
        /// </ul>
        /// </summary>
        [Column( "trref" )]
        [Display( Name = "Our Reference" )]
        public virtual string OurReference { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'OurReference' instead.", true )]
        [NotMapped]
        public virtual string _trref { get; set; }

        /// <summary>
        /// Get/Set the dmsrvpoSupplierReference property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Supplier Reference</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>supref</description></li>
        /// </ul>
        /// </summary>
        [Column( "supref" )]
        [Display( Name = "Supplier Reference" )]
        public virtual string dmsrvpoSupplierReference { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoSupplierReference' instead.", true )]
        [NotMapped]
        public virtual string _supref { get; set; }

        /// <summary>
        /// Get/Set the LicenceReference property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Licence Reference</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>licence</description></li>
        /// </ul>
        /// </summary>
        [Column( "licence" )]
        [Display( Name = "Licence Reference" )]
        public virtual string LicenceReference { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'LicenceReference' instead.", true )]
        [NotMapped]
        public virtual string _licence { get; set; }

        /// <summary>
        /// Get/Set the dmsrvpoStartDate property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Start Date</description></li>
        /// <li><term>Type:</term><description>DateTime?</description></li>
        /// <li><term>Mapped Database Column:</term><description>startdate</description></li>
        /// </ul>
        /// </summary>
        [Column( "startdate" )]
        [Display( Name = "Start Date" )]
        public virtual DateTime? dmsrvpoStartDate { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoStartDate' instead.", true )]
        [NotMapped]
        public virtual DateTime? _startdate { get; set; }

        /// <summary>
        /// Get/Set the ExpiryDate property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Expiry Date</description></li>
        /// <li><term>Type:</term><description>DateTime?</description></li>
        /// <li><term>Mapped Database Column:</term><description>expiry</description></li>
        /// </ul>
        /// </summary>
        [Column( "expiry" )]
        [Display( Name = "Expiry Date" )]
        public virtual DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'ExpiryDate' instead.", true )]
        [NotMapped]
        public virtual DateTime? _expiry { get; set; }

        /// <summary>
        /// Get/Set the dmsrvpoNotes property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Notes</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>cnotes</description></li>
        /// </ul>
        /// </summary>
        [Column( "cnotes" )]
        [Display( Name = "Notes" )]
        public virtual string dmsrvpoNotes { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoNotes' instead.", true )]
        [NotMapped]
        public virtual string _cnotes { get; set; }

        /// <summary>
        /// Get/Set the dmsrvpoDescription property value.
        /// <br />
        /// <br />
        /// <br />Conceptual Property Definition:
        /// <ul>
        /// <li><term>Display Name:</term><description>Description</description></li>
        /// <li><term>Type:</term><description>string</description></li>
        /// <li><term>Mapped Database Column:</term><description>descript</description></li>
        /// </ul>
        /// </summary>
        [Column( "descript" )]
        [Display( Name = "Description" )]
        public virtual string dmsrvpoDescription { get; set; }

        /// <summary>
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'dmsrvpoDescription' instead.", true )]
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
        /// Compile-time error alias for the old column name. It is not mapped.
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
        /// Compile-time error alias for the old column name. It is not mapped.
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
        /// Compile-time error alias for the old column name. It is not mapped.
        /// </summary>
        [Obsolete( "Use property 'RecordStatus' instead.", true )]
        [NotMapped]
        public virtual short _state { get; set; }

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

                // 1 is Active, 2 is Deleted and 3 is Transaction. Anything else, including the 0
                // of a bare instance, is UnknownType.
                if ( RecordStatus == intActive )
                    return RecordStatusTypes.Active;
                else if ( RecordStatus == intDeleted )
                    return RecordStatusTypes.Deleted;
                else if ( RecordStatus == intTransaction )
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are stored. Transaction and UnknownType are silently
            // ignored and the previous status remains.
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
        /// Class ZaltatoServiceContractPoCopyRecordRequest serves a way for
        /// copying the entity content into another entity.
        /// </summary>
        public class ZaltatoServiceContractPoCopyRecordRequest
        {
            /// <summary>
            /// The source is read when Into executes, so the values copied are those current at
            /// that moment.
            /// </summary>
            private ZaltatoServiceContractPo ParentEntity { get; set; }
            private ZaltatoServiceContractPo TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means copy everything not excluded. A non-empty one restricts
            /// copying to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>Initializes a new instance of ZaltatoServiceContractPoCopyRecordRequest</summary>
            /// <param name="entity">an instance of parent entity to be copied its content</param>
            public ZaltatoServiceContractPoCopyRecordRequest( ZaltatoServiceContractPo entity )
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Set the Fields which should be only copied and exclude other
            /// </summary>
            /// <param name="field">Only this field will be copied strictly and no other field, at least one field needs to be mentioned.</param>
            /// <param name="fields">List of fields to be copied strictly and no other field</param>
            /// <returns>The copy request instance itself</returns>
            public ZaltatoServiceContractPoCopyRecordRequest WithFields( Fields field, params Fields[] fields )
            {
                // Overwrites any earlier include list. The required first field makes the list
                // non-empty, so this always acts as a whitelist afterwards.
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
            public ZaltatoServiceContractPoCopyRecordRequest ExceptFields( Fields field, params Fields[] fields )
            {
                // Overwrites any earlier exclude list. It can be combined with WithFields, in
                // which case exclusion takes precedence.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add( field );
                return this;
            }

            /// <summary>
            /// Copy the parent entity to the target entity with applying all copying request rules.
            /// </summary>
            /// <param name="template">The target entity that's the parent entity content should be copied in.</param>
            public void Into( ZaltatoServiceContractPo template )
            {
                // Each field passes only if it is not excluded and is either included or no
                // include list exists. For example, ExceptFields(OurReference) copies the other
                // nine fields. RecordId and the creation and modified dates are never touched.
                if ( !ExcludedFields.Contains( Fields.dmsrvpoContractId ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoContractId )) )
                    template.dmsrvpoContractId = ParentEntity.dmsrvpoContractId;
                if ( !ExcludedFields.Contains( Fields.dmsrvpoDescription ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoDescription )) )
                    template.dmsrvpoDescription = ParentEntity.dmsrvpoDescription;
                if ( !ExcludedFields.Contains( Fields.dmsrvpoNotes ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoNotes )) )
                    template.dmsrvpoNotes = ParentEntity.dmsrvpoNotes;
                // The nullable dates are copied as is, so a null start or expiry date overwrites a
                // value already in the target.
                if ( !ExcludedFields.Contains( Fields.dmsrvpoStartDate ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoStartDate )) )
                    template.dmsrvpoStartDate = ParentEntity.dmsrvpoStartDate;
                if ( !ExcludedFields.Contains( Fields.dmsrvpoSupplierRef ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoSupplierRef )) )
                    template.dmsrvpoSupplierRef = ParentEntity.dmsrvpoSupplierRef;
                if ( !ExcludedFields.Contains( Fields.dmsrvpoSupplierReference ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.dmsrvpoSupplierReference )) )
                    template.dmsrvpoSupplierReference = ParentEntity.dmsrvpoSupplierReference;
                if ( !ExcludedFields.Contains( Fields.ExpiryDate ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.ExpiryDate )) )
                    template.ExpiryDate = ParentEntity.ExpiryDate;
                if ( !ExcludedFields.Contains( Fields.LicenceReference ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.LicenceReference )) )
                    template.LicenceReference = ParentEntity.LicenceReference;
                if ( !ExcludedFields.Contains( Fields.OurReference ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.OurReference )) )
                    template.OurReference = ParentEntity.OurReference;
                if ( !ExcludedFields.Contains( Fields.RecordStatus ) && (IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus )) )
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Create a new instance of ZaltatoServiceContractPo and copy the parent enitity content to it with applying all copying request rules.
            /// </summary>
            /// <returns>New instance of ZaltatoServiceContractPo contains the copied content.</returns>
            public ZaltatoServiceContractPo AsZaltatoServiceContractPo()
            {
                // With a context, the factory is asked for no defaults and a new id. Without a
                // context, a bare instance with no id and no defaults is used. Fields excluded
                // from the copy keep those initial values.
                ZaltatoServiceContractPo entity;
                if ( ParentEntity.ParentContext != null )
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServiceContractPo( false, true );
                else
                    entity = new ZaltatoServiceContractPo();
                // Copying after construction lets the source values replace the factory's initial
                // ones.
                Into( entity );
                return entity;
            }

        }

        /// <summary>
        /// Copy request Fields option used to define the Included/Excluded fields.
        /// </summary>
        public enum Fields { dmsrvpoContractId, dmsrvpoDescription, dmsrvpoNotes, dmsrvpoStartDate, dmsrvpoSupplierRef, dmsrvpoSupplierReference, ExpiryDate, LicenceReference, OurReference, RecordStatus }
    }
}
