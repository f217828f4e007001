/*
 * Maps one row of the dmcview table to an entity with a code, a name, six level strings, two flags
 * and the shared creation, modification and state columns. The constructor that takes a database
 * context stores it and can fill in defaults and a new record identifier, while the parameterless
 * constructor sets none of these. CopyRecord starts a fluent request: WithFields and ExceptFields
 * choose entries from the Fields enumeration, then Into writes the chosen values onto an existing
 * entity, or AsCRMContactView builds a new entity and fills it through Into. RecordStatusType
 * reads and writes the numeric state column as an enumeration.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// CRM
    /// </summary>
    [Table("dmcview")]
    public class CRMContactView : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and the static method below, so all three
        /// must change together if the table name changes.
        /// </summary>
        public override string GetTableName() { return "dmcview"; }
        public static string GetDatabaseTableName() { return "dmcview"; }

        /// <summary>
        /// Specify public parameterless constructor for Linq queries to work.
        /// </summary>
        public CRMContactView() : base() { }

        /// <summary>
        /// The public constructor for this class.
        /// </summary>
        /// <param name="parentContext">Opera 3 database context</param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param> 
        public CRMContactView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept so that AsCRMContactView can later ask it for a new entity. A
            // null context is accepted, and it sends that method down its
            // parameterless-constructor path.
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            // Runs after the defaults, so when both flags are true the identifier is set on an
            // entity whose other values are already filled.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. IsDefault and IsSystemView are
            // not set here, so they keep the bool default of false.
            this.CtCode = "";
            this.CtName = "";
            this.Level1 = "";
            this.Level2 = "";
            this.Level3 = "";
            this.Level4 = "";
            this.Level5 = "";
            this.Level6 = "";
            // Both dates come from Now(), so a new record starts as created and modified at
            // construction time.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // State 1 is the value that the RecordStatusType getter reads as Active.
            this.RecordStatus = ((short)1);
        }

        /// <summary>
        /// Sets the new record identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this on a record that already has an identifier overwrites it with the value
            // from NewId().
            this.RecordId = NewId();
        }

        /// <summary>
        /// Copy
        /// </summary>
        /// <returns></returns>
        public CRMContactViewCopyRecordRequest CopyRecord()
        {
            // Each call returns a new request whose include and exclude lists start empty, so with
            // no further calls Into copies every field listed in Fields.
            return new CRMContactViewCopyRecordRequest(this);
        }
        /// <summary>
        /// Available fields for the CopyRecord method
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// CtCode
            /// </summary>
            CtCode,
            /// <summary>
            /// CtName
            /// </summary>
            CtName,
            /// <summary>
            /// IsDefault
            /// </summary>
            IsDefault,
            /// <summary>
            /// IsSystemView
            /// </summary>
            IsSystemView,
            /// <summary>
            /// Level1
            /// </summary>
            Level1,
            /// <summary>
            /// Level2
            /// </summary>
            Level2,
            /// <summary>
            /// Level3
            /// </summary>
            Level3,
            /// <summary>
            /// Level4
            /// </summary>
            Level4,
            /// <summary>
            /// Level5
            /// </summary>
            Level5,
            /// <summary>
            /// Level6
            /// </summary>
            Level6,
            /// <summary>
            /// RecordStatus
            /// </summary>
            RecordStatus
        }

        /// <summary>
        /// Copy fields from current entity into a template entity that holds default values
        /// </summary>
        public class CRMContactViewCopyRecordRequest
        {
            /// <summary>
            /// Parent entity
            /// </summary>
            CRMContactView ParentEntity { get; set; }

            /// <summary>
            /// Template record
            /// </summary>
            CRMContactView TemplateSalesAccount { get; set; }

            /// <summary>
            /// Include fields
            /// </summary>
            List<CRMContactView.Fields> IncludedFields { get; set; } = new List<CRMContactView.Fields>();

            /// <summary>
            /// Exclude fields
            /// </summary>
            List<CRMContactView.Fields> ExcludedFields { get; set; } = new List<CRMContactView.Fields>();

            /// <summary>
            /// Creates a copy request for the given entity.
            /// </summary>
            /// <param name="entity"></param>
            public CRMContactViewCopyRecordRequest(CRMContactView entity)
            {
                // Only the reference is kept. Values are read from it when Into runs, not when the
                // request is built, so changes made to the source in between are copied.
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify which fields should be copied
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CRMContactViewCopyRecordRequest WithFields(CRMContactView.Fields field, params CRMContactView.Fields[] fields)
            {
                // Replaces any earlier inclusion list instead of adding to it, and the required
                // first argument is appended last. For example, WithFields(CtCode, CtName) gives
                // the list [CtName, CtCode]; the order does not matter because Into only checks
                // membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                // Returning the same request lets calls chain, as in
                // CopyRecord().WithFields(...).Into(target).
                return this;
            }

            /// <summary>
            /// Specify which fields should be excluded
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CRMContactViewCopyRecordRequest ExceptFields(CRMContactView.Fields field, params CRMContactView.Fields[] fields)
            {
                // Replaces any earlier exclusion list in the same way as WithFields. Into checks
                // exclusions first, so a field named in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy fields into template
            /// </summary>
            /// <param name="template"></param>
            public void Into(CRMContactView template)
            {
                // Each line copies one field when it is not excluded and either no inclusions were
                // given or the field is included. For example, WithFields(CtCode,
                // Level1).ExceptFields(Level1) copies only CtCode. RecordId and the two dates are
                // not in Fields, so the template keeps whatever values it already holds for them.
                if (!ExcludedFields.Contains(CRMContactView.Fields.CtCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.CtCode))) template.CtCode = ParentEntity.CtCode;
                if (!ExcludedFields.Contains(CRMContactView.Fields.CtName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.CtName))) template.CtName = ParentEntity.CtName;
                if (!ExcludedFields.Contains(CRMContactView.Fields.IsDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.IsDefault))) template.IsDefault = ParentEntity.IsDefault;
                if (!ExcludedFields.Contains(CRMContactView.Fields.IsSystemView) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.IsSystemView))) template.IsSystemView = ParentEntity.IsSystemView;
                // Level1 to Level6 are six separate entries, so including Level1 does not bring in
                // the other levels.
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level1) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level1))) template.Level1 = ParentEntity.Level1;
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level2) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level2))) template.Level2 = ParentEntity.Level2;
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level3) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level3))) template.Level3 = ParentEntity.Level3;
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level4) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level4))) template.Level4 = ParentEntity.Level4;
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level5) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level5))) template.Level5 = ParentEntity.Level5;
                if (!ExcludedFields.Contains(CRMContactView.Fields.Level6) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.Level6))) template.Level6 = ParentEntity.Level6;
                // RecordStatus follows the same rule, so a copy of a record in state 2 stays in
                // state 2 unless RecordStatus is excluded or left out of an inclusion list.
                if (!ExcludedFields.Contains(CRMContactView.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMContactView.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// As CRMContactView
            /// </summary>
            /// <returns></returns>
            public CRMContactView AsCRMContactView()
            {
                CRMContactView template;
                // With a context, the template comes from the context with initialiseValues false
                // and initialiseRecordId true. Without one, it is built by the parameterless
                // constructor, which sets neither defaults nor an identifier.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMContactView(initialiseValues: false, initialiseRecordId: true);
                else
                    template = new CRMContactView();
                // Only the selected fields are written, so any field that is not copied keeps the
                // template's starting value.
                Into(template);
                // The source entity is only read, so it is left unchanged by the copy.
                return template;
            }
        }
        //
        // From Table
        // 

        /// <summary>
        /// (Char 8)
        /// </summary>
        [Column("ct_code")]
        [Display(Name = "Contact View Code")]
        [OperaRequired(ErrorMessage = "Contact View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CtCode { get; set; }

        /// <summary>
        /// NotMapped keeps this property out of the table mapping, and Obsolete with true makes any
        /// code that uses it fail to compile. Each column below has the same pair.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CtCode' instead.", true)]
        public virtual string _ct_code { get; set; }

        /// <summary>
        /// (Char 30)
        /// </summary>
        [Column("ct_name")]
        [Display(Name = "Contact View Name")]
        [OperaRequired(ErrorMessage = "Contact View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CtName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CtName' instead.", true)]
        public virtual string _ct_name { get; set; }

        /// <summary>
        /// (Boolean)
        /// </summary>
        [Column("ct_sysview")]
        [Display(Name = "System View")]
        public virtual bool IsSystemView { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsSystemView' instead.", true)]
        public virtual bool _ct_sysview { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl1")]
        [Display(Name = "Level 1")]
        public virtual string Level1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level1' instead.", true)]
        public virtual string _ct_lvl1 { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl2")]
        [Display(Name = "Level 2")]
        public virtual string Level2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level2' instead.", true)]
        public virtual string _ct_lvl2 { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl3")]
        [Display(Name = "Level 3")]
        public virtual string Level3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level3' instead.", true)]
        public virtual string _ct_lvl3 { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl4")]
        [Display(Name = "Level 4")]
        public virtual string Level4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level4' instead.", true)]
        public virtual string _ct_lvl4 { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl5")]
        [Display(Name = "Level 5")]
        public virtual string Level5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level5' instead.", true)]
        public virtual string _ct_lvl5 { get; set; }

        /// <summary>
        /// (Char 100)
        /// </summary>
        [Column("ct_lvl6")]
        [Display(Name = "Level 6")]
        public virtual string Level6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level6' instead.", true)]
        public virtual string _ct_lvl6 { get; set; }

        /// <summary>
        /// (Boolean)
        /// </summary>
        [Column("ct_default")]
        [Display(Name = "Default View")]
        public virtual bool IsDefault { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IsDefault' instead.", true)]
        public virtual bool _ct_default { get; set; }

        /// <summary>
        /// (DateTime)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// (DateTime)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// (Small Integer)
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not mapped to a column; it is worked out from RecordStatus each time it is read or set.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short Active = 1;
                const short Deleted = 2;
                // This local constant hides the System namespace alias, but only inside this
                // getter.
                const short System = 3;

                // For example, state 1 gives Active, 2 gives Deleted, 3 gives Transaction, and 0
                // or any other number gives UnknownType.
                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == System) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a state. Assigning Transaction, UnknownType or any
                // other value leaves RecordStatus unchanged, so setting Transaction and reading it
                // back returns Transaction only if the state was already 3.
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
    }
}
