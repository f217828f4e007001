/*
 * Maps one row of the nview table onto a NominalView object and copies chosen values from one view
 * record to another. The constructors attach a database context and can fill defaults and a new id
 * through inherited helpers. RecordStatusType turns the stored short status into an enum and back.
 * CopyRecord returns a request object that holds include and exclude filters. Its Into or
 * AsNominalView then reads the source's current values and writes the permitted ones onto a
 * target. The filters must be set before Into runs, because Into reads them only at that moment.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The same table name is also returned by GetTableName and GetDatabaseTableName, so renaming
    /// the table means changing all three places.
    /// </summary>
    [Table("nview")]
    [System.Diagnostics.DebuggerDisplay("NominalView [ViewCode={ViewCode}, ViewName={ViewName}]")]
    public class NominalView : CoreModelClass
    {
    
        /// <summary>
        /// This is the instance override of the base class member. It returns the same literal as
        /// the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "nview";
        }

        /// <summary>
        /// This static twin lets callers get the table name without having an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "nview";
        }
        
        #region "Constructors and methods"
    
        /// <summary>
        /// Create a NominalView object.
        /// </summary>
        public NominalView()
        {
            // Constructor
        }
        
        /// <summary>
        /// The context is stored before the optional steps run. If both flags are false, every
        /// mapped property keeps its .NET default, such as null strings and a RecordStatus of zero,
        /// which RecordStatusType reports as UnknownType.
        /// </summary>
        public NominalView(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// The text columns are set to empty strings rather than null, and the status is set to 1,
        /// which RecordStatusType reads as Active. SystemView and DefaultView are not touched here,
        /// so they keep whatever value they already had.
        /// </summary>
        public void SetDefaultValues()
        {
            ViewCode = "";
            ViewName = "";
            Level1View = "";
            Level2View = "";
            Level3View = "";
            Level4View = "";
            Level5View = "";
            Level6View = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
    
        /// <summary>
        /// This overwrites any RecordId already present, so calling it on a loaded record gives
        /// that object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
    
        /// <summary>
        /// The request keeps a reference to this instance, not a snapshot. Changes made to this
        /// object before Into runs are therefore the values that get copied.
        /// </summary>
        public NominalView.NominalViewCopyRecordRequest CopyRecord()
        {
            return new NominalView.NominalViewCopyRecordRequest(this);
        }
    
        #endregion
        
        #region "Functions"
        #endregion
    
        #region "Actions"
        #endregion
    
        #region "Queries"
        #endregion
    
        #region "Properties"
        #endregion
    
        #region "Events"
        #endregion
    
        #region "Enumerators"
        #endregion
    
        #region "Model properties"

        /// <summary>
        /// nv_code
        /// </summary>
        [Column("nv_code")]
        [OperaRequired(ErrorMessage = "View Code must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        [Display(Name = "View Code")]
        public virtual string ViewCode { get; set; } 
        /// <summary>
        /// Because Obsolete has its error flag set to true, any code that uses this alias fails to
        /// compile, and NotMapped keeps it out of the table mapping. The same pattern repeats for
        /// each underscore alias below.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'ViewCode' instead.", true)]
        public virtual string _nv_code { get; set; }
        /// <summary>
        /// nv_name
        /// </summary>
        [Column("nv_name")]
        [OperaRequired(ErrorMessage = "View Name must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        [Display(Name = "View Name")]
        public virtual string ViewName { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'ViewName' instead.", true)]
        public virtual string _nv_name { get; set; }
        /// <summary>
        /// nv_sysview
        /// </summary>
        [Column("nv_sysview")]
        [Display(Name = "System View")]
        public virtual bool SystemView { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'SystemView' instead.", true)]
        public virtual bool _nv_sysview { get; set; }
        /// <summary>
        /// nv_lvl1
        /// </summary>
        [Column("nv_lvl1")]
        [Display(Name = "Level 1 View")]
        public virtual string Level1View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level1View' instead.", true)]
        public virtual string _nv_lvl1 { get; set; }
        /// <summary>
        /// nv_lvl2
        /// </summary>
        [Column("nv_lvl2")]
        [Display(Name = "Level 2 View")]
        public virtual string Level2View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level2View' instead.", true)]
        public virtual string _nv_lvl2 { get; set; }
        /// <summary>
        /// nv_lvl3
        /// </summary>
        [Column("nv_lvl3")]
        [Display(Name = "Level 3 View")]
        public virtual string Level3View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level3View' instead.", true)]
        public virtual string _nv_lvl3 { get; set; }
        /// <summary>
        /// nv_lvl4
        /// </summary>
        [Column("nv_lvl4")]
        [Display(Name = "Level 4 View")]
        public virtual string Level4View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level4View' instead.", true)]
        public virtual string _nv_lvl4 { get; set; }
        /// <summary>
        /// nv_lvl5
        /// </summary>
        [Column("nv_lvl5")]
        [Display(Name = "Level 5 View")]
        public virtual string Level5View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level5View' instead.", true)]
        public virtual string _nv_lvl5 { get; set; }
        /// <summary>
        /// nv_lvl6
        /// </summary>
        [Column("nv_lvl6")]
        [Display(Name = "Level 6 View")]
        public virtual string Level6View { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'Level6View' instead.", true)]
        public virtual string _nv_lvl6 { get; set; }
        /// <summary>
        /// nv_default
        /// </summary>
        [Column("nv_default")]
        [Display(Name = "Default View")]
        public virtual bool DefaultView { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'DefaultView' instead.", true)]
        public virtual bool _nv_default { get; set; }
        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Date Modified
        /// </summary>
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// 1 Active, 2 Deleted
        /// </summary>
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Display(Name = "State")]
        public virtual short RecordStatus { get; set; } 
        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// This value is derived on every read from RecordStatus and is not stored as a column of
        /// its own.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType 
        {
            get
            {
                // These constants must match the values the setter writes and the 1 that
                // SetDefaultValues assigns.
                const short __Active = 1;
                const short __Deleted = 2;
                const short __Transaction = 3;
                
                if (this.RecordStatus == __Active)
                {
                    return RecordStatusTypes.Active;
                } else if (this.RecordStatus == __Deleted)
                {
                    return RecordStatusTypes.Deleted;
                } else if (this.RecordStatus == __Transaction)
                {
                    return RecordStatusTypes.Transaction;
                } else
                {
                    // Any value other than 1, 2 or 3 lands here. For example, a
                    // default-constructed object with a status of 0 reads as UnknownType.
                    return RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted write a value. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property back returns the earlier status, not
            // the value just assigned.
            set
            {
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
        #region "Helper Classes"
        ///	<summary>
        ///	Defines the properties available for the Copy Record Feature to use.
        ///	</summary>
        public class NominalViewCopyRecordRequest
        {
            #region "Private Fields"
            private NominalView ParentEntity { get; set; }
            private NominalView TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means no restriction, so every field is a candidate for
            /// copying.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            #endregion
            #region "Constructors"
            public NominalViewCopyRecordRequest(NominalView entity)
            {
                ParentEntity = entity;
            }
        
            #endregion
            
            #region "Methods"
        
            ///	<summary>
            ///	Copy only the fields specified to the new record object.
            ///	</summary>
            public NominalView.NominalViewCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is replaced, not appended to, so a second call discards the fields from
                // the first call. The required first argument is added last. For example,
                // WithFields(ViewCode, ViewName) stores [ViewName, ViewCode]. Duplicates do no
                // harm because Into only tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
        
            ///	<summary>
            ///	Copy all fields except the specified ones to the new record object.
            ///	</summary>
            public NominalView.NominalViewCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This also replaces the earlier list. Exclusion wins over inclusion, so a field
                // named both here and in WithFields is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
        
            ///	<summary>
            ///	Copy the fields to the Template.
            ///	</summary>
            public void Into(NominalView template)
            {
                // Each branch copies a field when it is not excluded and the include list is
                // either empty or names it. For example, with WithFields(ViewCode) and
                // ExceptFields(ViewName), only ViewCode is copied. RecordId, both dates and
                // ParentContext have no Fields member, so the template always keeps its own values
                // for them. The template must be non-null unless every field is filtered out.
                if (!ExcludedFields.Contains(Fields.DefaultView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultView)))
                {
                    template.DefaultView = ParentEntity.DefaultView;
                }
                if (!ExcludedFields.Contains(Fields.Level1View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level1View)))
                {
                    template.Level1View = ParentEntity.Level1View;
                }
                if (!ExcludedFields.Contains(Fields.Level2View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level2View)))
                {
                    template.Level2View = ParentEntity.Level2View;
                }
                if (!ExcludedFields.Contains(Fields.Level3View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level3View)))
                {
                    template.Level3View = ParentEntity.Level3View;
                }
                if (!ExcludedFields.Contains(Fields.Level4View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level4View)))
                {
                    template.Level4View = ParentEntity.Level4View;
                }
                if (!ExcludedFields.Contains(Fields.Level5View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level5View)))
                {
                    template.Level5View = ParentEntity.Level5View;
                }
                if (!ExcludedFields.Contains(Fields.Level6View) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Level6View)))
                {
                    template.Level6View = ParentEntity.Level6View;
                }
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                {
                    template.RecordStatus = ParentEntity.RecordStatus;
                }
                if (!ExcludedFields.Contains(Fields.SystemView) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemView)))
                {
                    template.SystemView = ParentEntity.SystemView;
                }
                if (!ExcludedFields.Contains(Fields.ViewCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewCode)))
                {
                    template.ViewCode = ParentEntity.ViewCode;
                }
                if (!ExcludedFields.Contains(Fields.ViewName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ViewName)))
                {
                    template.ViewName = ParentEntity.ViewName;
                }
            }
        
            ///	<summary>
            ///	Copy the request fields into a new record.
            ///	</summary>
            public NominalView AsNominalView()
            {
                // If the source has a context, it must be a CompanyDatabase, or the cast throws
                // InvalidCastException. Without a context, the plain constructor is used, so no
                // defaults or id are set and the dates and RecordId keep their .NET defaults.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalView(false, true) : new NominalView();
                // Copying runs after creation, so the copied values overwrite whatever the new
                // record was given by the context.
                Into(template);
                return template;
            }
        
            #endregion
        
            #region "Properties"
            #endregion
        }
        
        ///	<summary>
        ///	The list of fields available in the Copy Record Feature.
        ///	</summary>
        public enum Fields
        {
            /// <summary>
            /// Members take the implicit values 0 to 10. Into tests each member by name, so a newly
            /// added member copies nothing until a matching branch is added there.
            /// </summary>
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
            ViewName,
        }
        
        #endregion
    }
}
