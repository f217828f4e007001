/*
 * Maps rows of the pview table to PurchaseView objects and lets one row's view settings be copied
 * into another. A new instance can be built with a parent context and, by flag, filled with
 * defaults and given a new record id. CopyRecord starts a copy request on which WithFields and
 * ExceptFields pick the fields, and Into or AsPurchaseView then write them. Only fields listed in
 * the Fields enum can be copied, so dates and the record id are never carried over. The integer
 * state column is also exposed as a RecordStatusTypes value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("pview")]
    [DebuggerDisplay("PurchaseView [ViewCode={ViewCode}, ViewName={ViewName}]")]
    public class PurchaseView : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName; all three must
        /// change together if the table is renamed.
        /// </summary>
        public override string GetTableName()
        {
            return "pview";
        }

        /// <summary>
        /// Static form of the table name, for use where no instance exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "pview";
        }

        public PurchaseView()
        {
        }

        /// <summary>
        /// Defaults are applied before the id, but the two steps set different properties, so
        /// either flag works alone; with both false the object only gains its context.
        /// </summary>
        public PurchaseView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // Text columns start empty rather than null; the two bool columns are not set here and
            // keep the .NET default of false.
            ViewCode = "";
            ViewName = "";
            Level1View = "";
            Level2View = "";
            Level3View = "";
            Level4View = "";
            Level5View = "";
            Level6View = "";
            // Created and modified dates both start from the base class's Now() value.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            // NewId comes from the base class; calling this again replaces the existing id.
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder bound to this record; nothing is copied until Into or AsPurchaseView
        /// is called.
        /// </summary>
        public PurchaseViewCopyRecordRequest CopyRecord()
        {
            return new PurchaseViewCopyRecordRequest(this);
        }


        [Column("pv_code")]
        [Display(Name = "View Code")]
        [OperaRequired(ErrorMessage = "View Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewCode { get; set; }

        /// <summary>
        /// Each obsolete property has error set to true, so any code still using the column-style
        /// name fails to compile, and NotMapped keeps it out of the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ViewCode' instead.", true)]
        public virtual string _pv_code { get; set; }

        [Column("pv_name")]
        [Display(Name = "View Name")]
        [OperaRequired(ErrorMessage = "View Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ViewName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ViewName' instead.", true)]
        public virtual string _pv_name { get; set; }

        [Column("pv_sysview")]
        [Display(Name = "System View")]
        public virtual bool SystemView { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SystemView' instead.", true)]
        public virtual bool _pv_sysview { get; set; }

        [Column("pv_lvl1")]
        [Display(Name = "Level 1 View")]
        public virtual string Level1View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level1View' instead.", true)]
        public virtual string _pv_lvl1 { get; set; }

        [Column("pv_lvl2")]
        [Display(Name = "Level 2 View")]
        public virtual string Level2View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level2View' instead.", true)]
        public virtual string _pv_lvl2 { get; set; }

        [Column("pv_lvl3")]
        [Display(Name = "Level 3 View")]
        public virtual string Level3View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level3View' instead.", true)]
        public virtual string _pv_lvl3 { get; set; }

        [Column("pv_lvl4")]
        [Display(Name = "Level 4 View")]
        public virtual string Level4View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level4View' instead.", true)]
        public virtual string _pv_lvl4 { get; set; }

        [Column("pv_lvl5")]
        [Display(Name = "Level 5 View")]
        public virtual string Level5View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level5View' instead.", true)]
        public virtual string _pv_lvl5 { get; set; }

        [Column("pv_lvl6")]
        [Display(Name = "Level 6 View")]
        public virtual string Level6View { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Level6View' instead.", true)]
        public virtual string _pv_lvl6 { get; set; }

        [Column("pv_default")]
        [Display(Name = "Default View")]
        public virtual bool DefaultView { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DefaultView' instead.", true)]
        public virtual bool _pv_default { get; set; }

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

        /// <summary>
        /// Not stored; reads and writes go through RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // State values are 1 for Active, 2 for Deleted and 3 for Transaction; anything
                // else, such as 0, reads as UnknownType.
                const Int16 A = 1;
                const Int16 D = 2;
                const Int16 T = 3;

                if (RecordStatus == A)
                    return RecordStatusTypes.Active;

                if (RecordStatus == D)
                    return RecordStatusTypes.Deleted;

                if (RecordStatus == T)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back; assigning Transaction or UnknownType
                // leaves RecordStatus unchanged, so on a record with state 1 setting Transaction
                // still reads back as Active.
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

        /// <summary>
        /// Fluent copy request: ParentEntity is the source, and the two lists choose which Fields
        /// entries reach the target.
        /// </summary>
        public class PurchaseViewCopyRecordRequest
        {
            private PurchaseView ParentEntity { get; set; }

            private PurchaseView TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty inclusion list means every field in Fields is eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseViewCopyRecordRequest(PurchaseView entity)
            {
                ParentEntity = entity;
            }

            public PurchaseViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced, not appended to, so a second WithFields call discards the
                // first; WithFields(ViewCode, ViewName) leaves the list as ViewName then ViewCode.
                IncludedFields = fields.ToList();

                IncludedFields.Add(field);

                return this;
            }

            public PurchaseViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier exclusion list; in Into an exclusion wins over an
                // inclusion.
                ExcludedFields = fields.ToList();

                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only when it is not excluded and either no fields were included or
            /// it is among them. For example, ExceptFields(ViewCode) alone copies the other ten
            /// fields, while WithFields(ViewCode).ExceptFields(ViewCode) copies nothing. Target
            /// properties that are not copied keep their current values.
            /// </summary>
            public void Into(PurchaseView template)
            {
                if (!ExcludedFields.Contains(Fields.DefaultView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultView)))
                    template.DefaultView = ParentEntity.DefaultView;

                if (!ExcludedFields.Contains(Fields.Level1View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level1View)))
                    template.Level1View = ParentEntity.Level1View;

                if (!ExcludedFields.Contains(Fields.Level2View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level2View)))
                    template.Level2View = ParentEntity.Level2View;

                if (!ExcludedFields.Contains(Fields.Level3View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level3View)))
                    template.Level3View = ParentEntity.Level3View;

                if (!ExcludedFields.Contains(Fields.Level4View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level4View)))
                    template.Level4View = ParentEntity.Level4View;

                if (!ExcludedFields.Contains(Fields.Level5View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level5View)))
                    template.Level5View = ParentEntity.Level5View;

                if (!ExcludedFields.Contains(Fields.Level6View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level6View)))
                    template.Level6View = ParentEntity.Level6View;

                // The raw state is copied, so a Transaction state of 3 carries over even though
                // the RecordStatusType setter cannot write it.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SystemView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemView)))
                    template.SystemView = ParentEntity.SystemView;

                // With no lists set, the copy ends up with the same ViewCode as the source.
                if (!ExcludedFields.Contains(Fields.ViewCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewCode)))
                    template.ViewCode = ParentEntity.ViewCode;

                if (!ExcludedFields.Contains(Fields.ViewName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewName)))
                    template.ViewName = ParentEntity.ViewName;
            }

            /// <summary>
            /// With a parent context the new record comes from the context's
            /// GetNewPurchaseView(false, true); without one it is a bare instance with no defaults
            /// and no new id, so its dates, id and any uncopied fields keep their .NET defaults.
            /// </summary>
            public PurchaseView AsPurchaseView()
            {
                PurchaseView entity = ParentEntity.ParentContext != null 
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseView(false, true) 
                    : new PurchaseView();

                Into(entity);

                return entity;
            }
        }

        /// <summary>
        /// Lists the copyable properties; RecordId and the two dates have no entry, so a copy never
        /// takes them from the source.
        /// </summary>
        public enum Fields
        {
            DefaultView,
            Level1View,
            Level2View,
            Level3View,
            Level4View,
            Level5View,
            Level6View,
            RecordStatus,
            SystemView,
            ViewCode,
            ViewName
        }
    }
}
