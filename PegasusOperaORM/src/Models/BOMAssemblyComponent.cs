/*
 * Represents one row of the cstruc table as an entity for a single component line of an assembly.
 * It holds string codes, a quantity, sequence fields, two flags and the record's audit columns.
 * The context-taking constructor can fill defaults and a new id. CopyRecord starts a copy request:
 * the caller can narrow it with WithFields or ExceptFields, then either copy onto an existing
 * instance with Into or get a new instance from AsBOMAssemblyComponent. RecordStatusType converts
 * the numeric status column to an enum and back.
 */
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
    /// <summary>
    /// The table name appears here and again in GetTableName and GetDatabaseTableName, so all three
    /// must be changed together.
    /// </summary>
    [Table("cstruc")]
    [DebuggerDisplay("BOMAssemblyComponent [AssemblyItemCode={AssemblyItemCode}, Sequence={Sequence}, SubSequence={SubSequence}, Description={Description}]")]
    public class BOMAssemblyComponent : CoreModelClass
    {
        #region Class Setup

        /// <summary>
        /// The instance override and the static method return the same literal; the static one lets
        /// callers get the name without an instance.
        /// </summary>
        public override string GetTableName()
        {
            return "cstruc";
        }

        public static string GetDatabaseTableName()
        {
            return "cstruc";
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public BOMAssemblyComponent() { }

        /// <summary>
        /// Constructor that allows context to be generated and passed automatically.
        /// </summary>
        /// <param name="parentContext">An Instance of the CompanyDatabase class - for use by extended methods</param>
        public BOMAssemblyComponent(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run. AsBOMAssemblyComponent later
            // checks it to decide whether copies are built through the context or with the plain
            // constructor.
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Every string column is set to empty rather than left null. ComponentQuantity,
        /// SubAssembly and Phantom keep their type defaults of 0, false and false. RecordStatus 1
        /// reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            AssemblyItemCode = String.Empty;
            ComponentCode = String.Empty;
            Sequence = String.Empty;
            SubSequence = String.Empty;
            Reference = String.Empty;
            Description = String.Empty;
            Notes = String.Empty;
            ComponentWarehouseReference = String.Empty;

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Copy Record

        /// <summary>
        /// Returns a new request each time and copies nothing by itself; the copy happens only when
        /// Into or AsBOMAssemblyComponent is called on the result.
        /// </summary>
        public BOMAssemblyComponentCopyRecordRequest CopyRecord()
        {
            return new BOMAssemblyComponentCopyRecordRequest(this);
        }

        public class BOMAssemblyComponentCopyRecordRequest
        {
            #region Properties

            private BOMAssemblyComponent ParentEntity { get; set; }
            private BOMAssemblyComponent TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction. With an empty IncludedFields every listed field
            /// is a candidate, and with an empty ExcludedFields nothing is held back.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            #endregion

            #region Constructor

            public BOMAssemblyComponentCopyRecordRequest(BOMAssemblyComponent entity)
            {
                ParentEntity = entity;
            }

            #endregion

            #region Init fields object

            /// <summary>
            /// Selected fields to be included in copy
            /// </summary>
            /// <param name="field">First field</param>
            /// <param name="fields">Additional fields. Optional</param>
            public BOMAssemblyComponentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the previous inclusion list instead of adding to it. The
                // first field is appended after the params ones, so WithFields(Description, Notes)
                // stores [Notes, Description]. Order does not matter because Into only tests
                // membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Excluded fields from copy
            /// </summary>
            /// <param name="field">First field</param>
            /// <param name="fields">Additional fields. Optional</param>
            public BOMAssemblyComponentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusion list, just as WithFields does. In Into, exclusion
                // is checked first and overrides inclusion.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            #endregion

            #region Execute Copy

            public void Into(BOMAssemblyComponent template)
            {
                // Each field is copied only when it is not excluded and either no inclusion list
                // was given or the field is on it. For example,
                // WithFields(Description).ExceptFields(Description) copies nothing. RecordId, the
                // two record dates and the relation properties are not in Fields, so the target
                // keeps its own values for them.
                if (!ExcludedFields.Contains(Fields.AssemblyItemCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssemblyItemCode)))
                    template.AssemblyItemCode = ParentEntity.AssemblyItemCode;
                if (!ExcludedFields.Contains(Fields.ComponentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentCode)))
                    template.ComponentCode = ParentEntity.ComponentCode;
                if (!ExcludedFields.Contains(Fields.ComponentQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentQuantity)))
                    template.ComponentQuantity = ParentEntity.ComponentQuantity;
                if (!ExcludedFields.Contains(Fields.ComponentWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentWarehouseReference)))
                    template.ComponentWarehouseReference = ParentEntity.ComponentWarehouseReference;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Notes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Notes)))
                    template.Notes = ParentEntity.Notes;
                if (!ExcludedFields.Contains(Fields.Phantom) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phantom)))
                    template.Phantom = ParentEntity.Phantom;
                // RecordStatus is copied unless it is excluded, so copying a record whose status
                // is 2 gives a copy that also reads as Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sequence)))
                    template.Sequence = ParentEntity.Sequence;
                if (!ExcludedFields.Contains(Fields.SubAssembly) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubAssembly)))
                    template.SubAssembly = ParentEntity.SubAssembly;
                if (!ExcludedFields.Contains(Fields.SubSequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubSequence)))
                    template.SubSequence = ParentEntity.SubSequence;
            }

            public BOMAssemblyComponent AsBOMAssemblyComponent()
            {
                // With a context, the new record comes from the context's
                // GetNewBOMAssemblyComponent. Without one, the default constructor is used, so
                // string fields that are not copied stay null and no new id is assigned. Into then
                // overwrites only the selected fields.
                var rec = (ParentEntity.ParentContext != null) ? (ParentEntity.ParentContext as CompanyDatabase).GetNewBOMAssemblyComponent(false, true) : new BOMAssemblyComponent();
                Into(rec);
                return rec;
            }


            #endregion
        }

        /// <summary>
        /// Lists the columns the copy request can select. A new property takes part in copying only
        /// after it gets a member here and a matching check in Into.
        /// </summary>
        public enum Fields
        {
            AssemblyItemCode,
            ComponentCode,
            ComponentQuantity,
            ComponentWarehouseReference,
            Description,
            Notes,
            Phantom,
            RecordStatus,
            Reference,
            Sequence,
            SubAssembly,
            SubSequence
        }

        #endregion

        #region Class Fields

        #region Primary Fields

        /// <summary>
        /// Each mapped property has a NotMapped twin named after its raw column. The twin is marked
        /// Obsolete with the error flag, so any use of the column-style name fails to compile and
        /// points to the property to use.
        /// </summary>
        [Column("cv_assembl")]
        [Display(Name = "Assembly Item Code")]
        public virtual String AssemblyItemCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AssemblyItemCode' instead.", true)]
        public virtual String _cv_assembl { get; set; }

        [Column("cv_compone")]
        [Display(Name = "Component Code")]
        public virtual String ComponentCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ComponentCode' instead.", true)]
        public virtual String _cv_compone { get; set; }

        /// <summary>
        /// The Range attribute limits the quantity to -99999999 through 999999999. It takes effect
        /// only where data-annotation validation is run on the entity.
        /// </summary>
        [Column("cv_coquant")]
        [Display(Name = "Component Quantity")]
        [Range(typeof(Decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ComponentQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ComponentQuantity' instead.", true)]
        public virtual Decimal _cv_coquant { get; set; }

        [Column("cv_seqno")]
        [Display(Name = "Sequence")]
        public virtual String Sequence { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Sequence' instead.", true)]
        public virtual String _cv_seqno { get; set; }

        [Column("cv_subseq")]
        [Display(Name = "Sub-Sequence")]
        public virtual String SubSequence { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubSequence' instead.", true)]
        public virtual String _cv_subseq { get; set; }

        [Column("cv_coref")]
        [Display(Name = "Reference")]
        public virtual String Reference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual String _cv_coref { get; set; }

        [Column("cv_subassm")]
        [Display(Name = "Sub-Assembly")]
        public virtual Boolean SubAssembly { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubAssembly' instead.", true)]
        public virtual Boolean _cv_subassm { get; set; }

        [Column("cv_phassm")]
        [Display(Name = "Phantom")]
        public virtual Boolean Phantom { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Phantom' instead.", true)]
        public virtual Boolean _cv_phassm { get; set; }

        [Column("cv_codesc")]
        [Display(Name = "Description")]
        public virtual String Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _cv_codesc { get; set; }

        [Column("cv_notes")]
        [Display(Name = "Notes")]
        public virtual String Notes { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Notes' instead.", true)]
        public virtual String _cv_notes { get; set; }

        [Column("cv_loc")]
        [Display(Name = "Component Warehouse")]
        public virtual String ComponentWarehouseReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ComponentWarehouseReference' instead.", true)]
        public virtual String _cv_loc { get; set; }

        /// <summary>
        /// RecordCreationDate, RecordLastModifiedDate and RecordStatus carry OperaRequired with a
        /// data type, so validation reports them as missing when they hold no value.
        /// SetDefaultValues fills all three.
        /// </summary>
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
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region Relations

        /// <summary>
        /// Component and Assembly share the same type and display name, so only the property name
        /// tells them apart.
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem Component { get; set; }

        [Display(Name = "Names (Stk)")]
        public virtual StockItem Assembly { get; set; }

        [Display(Name = "Warehouse")]
        public virtual StockWarehouse StockWarehouse { get; set; }

        #endregion

        #region Computed Fields

        /// <summary>
        /// This property is not a column. It is derived entirely from RecordStatus, and writing to
        /// it changes RecordStatus.
        /// </summary>
        [NotMapped, DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 RecordStatusActive = 1;
                const Int16 RecordStatusDeleted = 2;
                const Int16 RecordStatusTransaction = 3;

                // 1 maps to Active, 2 to Deleted, 3 to Transaction, and any other value to
                // UnknownType. An instance made with the default constructor holds 0 and therefore
                // reads UnknownType.
                if (RecordStatus == RecordStatusActive) return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatusDeleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatusTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;

            }
            set
            {
                // Only Active and Deleted change the column. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was, so a record holding 1 that is set to Transaction
                // still reads back as Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #endregion

    }
}
