/*
 * Maps one row of the ldefa table to an entity whose string, decimal, boolean, date and short
 * properties each carry a Column attribute naming their stored column. A caller builds a record
 * through the context-aware constructor, which can fill defaults and assign a new record id, or
 * through the parameterless one, which leaves everything at type defaults. CopyRecord starts a
 * fluent request that collects include and exclude lists of Fields values. The request then copies
 * the matching properties onto an existing record via Into, or onto a newly created one via
 * AsEditionEdiFieldDefault. RecordStatusType translates the stored short state into the
 * RecordStatusTypes enum and back.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute, GetTableName and GetDatabaseTableName all spell the same table name, so
    /// changing one without the others would make them disagree.
    /// </summary>
    [Table("ldefa")]
    public class EditionEdiFieldDefault : CoreModelClass
    {
        public override string GetTableName()
        {
            return "ldefa";
        }


        /// <summary>
        /// Static counterpart of GetTableName, usable when no instance exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ldefa";
        }
        /// <summary>
        /// Leaves ParentContext unset and applies no defaults or id, so a copy request from such a
        /// record takes the plain-constructor branch in AsEditionEdiFieldDefault.
        /// </summary>
        public EditionEdiFieldDefault(){
            
        }
    
        /// <summary>
        /// The two flags act independently, and passing false for both only attaches the context;
        /// the context is assigned before SetDefaultValues and SetNewRecordId run.
        /// </summary>
        public EditionEdiFieldDefault(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            
            if (setDefaultValues)
                this.SetDefaultValues();
            
            if (setRecordNewId)
                this.SetNewRecordId();

            
        }
    
        /// <summary>
        /// Every string column gets an empty string rather than null, while CreationDate and
        /// AmendmentDate stay null, LevelNo and EditionLevelAlias stay 0 and ForceEntry stays
        /// false. Calling it on an existing record overwrites all of these values.
        /// </summary>
        public void SetDefaultValues() 
        {
            this.MessageName = "";
    				this.Segment = "";
    				this.FieldName = "";
    				this.DefaultValue = "";
    				this.AccountCode = "";
    				this.AdvancedDefault = "";
    				this.EditionFieldName = "";
    				this.CreationTime = "";
    				this.CreationUserName = "";
    				this.AmendmentTime = "";
    				this.AmendmentUser = "";
    				
    				// Both record timestamps come from the inherited Now() call, and the
    				// RecordStatus of 1 reads back as Active through RecordStatusType.
    				this.RecordCreationDate = Now(); 
            this.RecordLastModifiedDate = Now(); 
    				this.RecordStatus = 1; 

                }
    
        /// <summary>
        /// Overwrites RecordId with whatever the inherited NewId() returns, including on a record
        /// that already has one.
        /// </summary>
        public void SetNewRecordId() 
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied until Into or AsEditionEdiFieldDefault is called, and the request
        /// keeps a reference to this record, so changes made to it before then show up in the copy.
        /// </summary>
        public EditionEdiFieldDefaultCopyRecordRequest CopyRecord()
        {
            return new EditionEdiFieldDefaultCopyRecordRequest(this);
        }

        /// <summary>
        /// A field is copied when it is absent from the exclude list and either the include list is
        /// empty or contains it, so exclusion wins over inclusion. Example:
        /// WithFields(Fields.Segment, Fields.AccountCode).ExceptFields(Fields.Segment) copies only
        /// AccountCode.
        /// </summary>
        public class EditionEdiFieldDefaultCopyRecordRequest
        {
            private EditionEdiFieldDefault ParentEntity { get; set; }
            private EditionEdiFieldDefault TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty by default, which Into treats as copying every field that is not excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
    
            public EditionEdiFieldDefaultCopyRecordRequest(EditionEdiFieldDefault entity)
            {
                ParentEntity = entity;
            }
    
            /// <summary>
            /// Each call replaces the include list instead of adding to it, so with
            /// WithFields(Fields.Segment).WithFields(Fields.LevelNo) only LevelNo survives. The
            /// required first parameter means the list is never empty after a call.
            /// </summary>
            public EditionEdiFieldDefaultCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
    
            /// <summary>
            /// Replaces the exclude list in the same way WithFields replaces the include list; an
            /// excluded field is skipped even if it was also included.
            /// </summary>
            public EditionEdiFieldDefaultCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
    
            /// <summary>
            /// Other properties of the target are left unchanged. RecordId, RecordCreationDate and
            /// RecordLastModifiedDate have no Fields entry, so they are never copied and the target
            /// keeps its own values. A null target throws NullReferenceException as soon as a field
            /// passes the filter.
            /// </summary>
            public void Into(EditionEdiFieldDefault template)
            {
                // The same two-part test repeats for every field below: the exclude check first,
                // then the include check, where an empty include list counts as a match.
                if (!ExcludedFields.Contains(Fields.AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode)))
                    template.AccountCode = ParentEntity.AccountCode;
    
                if (!ExcludedFields.Contains(Fields.AdvancedDefault) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdvancedDefault)))
                    template.AdvancedDefault = ParentEntity.AdvancedDefault;
    
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
    
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
    
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
    
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
    
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
    
                if (!ExcludedFields.Contains(Fields.CreationUserName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUserName)))
                    template.CreationUserName = ParentEntity.CreationUserName;
    
                if (!ExcludedFields.Contains(Fields.DefaultValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultValue)))
                    template.DefaultValue = ParentEntity.DefaultValue;
    
                if (!ExcludedFields.Contains(Fields.EditionFieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditionFieldName)))
                    template.EditionFieldName = ParentEntity.EditionFieldName;
    
                if (!ExcludedFields.Contains(Fields.EditionLevelAlias) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditionLevelAlias)))
                    template.EditionLevelAlias = ParentEntity.EditionLevelAlias;
    
                if (!ExcludedFields.Contains(Fields.FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName)))
                    template.FieldName = ParentEntity.FieldName;
    
                if (!ExcludedFields.Contains(Fields.ForceEntry) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForceEntry)))
                    template.ForceEntry = ParentEntity.ForceEntry;
    
                if (!ExcludedFields.Contains(Fields.LevelNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LevelNo)))
                    template.LevelNo = ParentEntity.LevelNo;
    
                if (!ExcludedFields.Contains(Fields.MessageName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MessageName)))
                    template.MessageName = ParentEntity.MessageName;
    
                // Copies the raw short, so a source holding 2 gives a target that reads as
                // Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
    
                if (!ExcludedFields.Contains(Fields.Segment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Segment)))
                    template.Segment = ParentEntity.Segment;
    
            }
    
            /// <summary>
            /// Without a context, the target comes from the parameterless constructor, so
            /// properties the filter skips stay at type defaults (null strings, 0, false), and this
            /// branch sets no RecordId.
            /// </summary>
            public EditionEdiFieldDefault AsEditionEdiFieldDefault()
            {
                // With a context, the new record comes from
                // CompanyDatabase.GetNewEditionEdiFieldDefault(false, true). The cast requires
                // ParentContext to be a CompanyDatabase, and any other non-null type throws
                // InvalidCastException.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiFieldDefault(false, true) : new EditionEdiFieldDefault();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Lists the copyable properties for WithFields, ExceptFields and Into; a new property is
        /// copied only if it gets both an entry here and a matching block in Into.
        /// </summary>
        public enum Fields {
            AccountCode,
            AdvancedDefault,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUserName,
            DefaultValue,
            EditionFieldName,
            EditionLevelAlias,
            FieldName,
            ForceEntry,
            LevelNo,
            MessageName,
            RecordStatus,
            Segment
        }

				//Message Name
        [Column("lf_message")]
        [Display(Name="Message Name")]
        
        
        public virtual string MessageName{ get; set; }
        
        
        
        /// <summary>
        /// Each underscore property named after its raw column is NotMapped and only forwards to
        /// the mapped property. The true argument to Obsolete turns any reference to it into a
        /// compile error.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MessageName' instead.", true)]
        public virtual string _lf_message{
            get{ return this.MessageName;}
            set{ this.MessageName = value;}
        } 


				//Level No
        [Column("lf_level")]
        [Display(Name="Level No")]
        [Range(typeof(decimal),"0",	"9", ErrorMessage="Value is outside the range allowed for this field")]
        
        public virtual decimal LevelNo{ get; set; }
        
        
        
        /// <summary>
        /// LevelNo carries a Range of 0 to 9 for validation, and the 0 left by SetDefaultValues
        /// falls inside it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LevelNo' instead.", true)]
        public virtual decimal _lf_level{
            get{ return this.LevelNo;}
            set{ this.LevelNo = value;}
        } 


				//Segment
        [Column("lf_segment")]
        [Display(Name="Segment")]
        
        
        public virtual string Segment{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'Segment' instead.", true)]
        public virtual string _lf_segment{
            get{ return this.Segment;}
            set{ this.Segment = value;}
        } 


				//Field Name
        [Column("lf_element")]
        [Display(Name="Field Name")]
        
        
        public virtual string FieldName{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'FieldName' instead.", true)]
        public virtual string _lf_element{
            get{ return this.FieldName;}
            set{ this.FieldName = value;}
        } 


				//Default Value
        [Column("lf_default")]
        [Display(Name="Default Value")]
        
        
        public virtual string DefaultValue{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'DefaultValue' instead.", true)]
        public virtual string _lf_default{
            get{ return this.DefaultValue;}
            set{ this.DefaultValue = value;}
        } 


				//Force Entry
        [Column("lf_force")]
        [Display(Name="Force Entry")]
        
        
        public virtual bool ForceEntry{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'ForceEntry' instead.", true)]
        public virtual bool _lf_force{
            get{ return this.ForceEntry;}
            set{ this.ForceEntry = value;}
        } 


				//Account Code
        [Column("lf_account")]
        [Display(Name="Account Code")]
        
        
        public virtual string AccountCode{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'AccountCode' instead.", true)]
        public virtual string _lf_account{
            get{ return this.AccountCode;}
            set{ this.AccountCode = value;}
        } 


				//Advanced Default
        [Column("lf_memo")]
        [Display(Name="Advanced Default")]
        
        
        public virtual string AdvancedDefault{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'AdvancedDefault' instead.", true)]
        public virtual string _lf_memo{
            get{ return this.AdvancedDefault;}
            set{ this.AdvancedDefault = value;}
        } 


				//Edition Level Alias
        [Column("lf_falias")]
        [Display(Name="Edition Level Alias")]
        [Range(typeof(decimal),"0",	"9", ErrorMessage="Value is outside the range allowed for this field")]
        
        public virtual decimal EditionLevelAlias{ get; set; }
        
        
        
        /// <summary>
        /// EditionLevelAlias has the same 0 to 9 Range as LevelNo and is likewise left at 0 by
        /// SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EditionLevelAlias' instead.", true)]
        public virtual decimal _lf_falias{
            get{ return this.EditionLevelAlias;}
            set{ this.EditionLevelAlias = value;}
        } 


				//Edition Field Name
        [Column("lf_fname")]
        [Display(Name="Edition Field Name")]
        
        
        public virtual string EditionFieldName{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'EditionFieldName' instead.", true)]
        public virtual string _lf_fname{
            get{ return this.EditionFieldName;}
            set{ this.EditionFieldName = value;}
        } 


				//Creation Date
        [Column("sq_crdate")]
        [Display(Name="Creation Date")]
        
        
        public virtual DateTime? CreationDate{ get; set; }
        
        
        
        /// <summary>
        /// CreationDate is nullable and stays null after SetDefaultValues, while the paired
        /// CreationTime column is set to an empty string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate{
            get{ return this.CreationDate;}
            set{ this.CreationDate = value;}
        } 


				//Creation Time
        [Column("sq_crtime")]
        [Display(Name="Creation Time")]
        
        
        public virtual string CreationTime{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime{
            get{ return this.CreationTime;}
            set{ this.CreationTime = value;}
        } 


				//Creation User Name
        [Column("sq_cruser")]
        [Display(Name="Creation User Name")]
        
        
        public virtual string CreationUserName{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'CreationUserName' instead.", true)]
        public virtual string _sq_cruser{
            get{ return this.CreationUserName;}
            set{ this.CreationUserName = value;}
        } 


				//Amendment Date
        [Column("sq_amdate")]
        [Display(Name="Amendment Date")]
        
        
        public virtual DateTime? AmendmentDate{ get; set; }
        
        
        
        /// <summary>
        /// AmendmentDate is also nullable and left null by SetDefaultValues, unlike AmendmentTime
        /// and AmendmentUser, which are set to empty strings.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate{
            get{ return this.AmendmentDate;}
            set{ this.AmendmentDate = value;}
        } 


				//Amendment Time
        [Column("sq_amtime")]
        [Display(Name="Amendment Time")]
        
        
        public virtual string AmendmentTime{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime{
            get{ return this.AmendmentTime;}
            set{ this.AmendmentTime = value;}
        } 


				//Amendment User
        [Column("sq_amuser")]
        [Display(Name="Amendment User")]
        
        
        public virtual string AmendmentUser{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser{
            get{ return this.AmendmentUser;}
            set{ this.AmendmentUser = value;}
        } 


				//Date created
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        
        
        public virtual DateTime RecordCreationDate{ get; set; }
        
         
        
        /// <summary>
        /// RecordCreationDate is not nullable and is OperaRequired as a date; the parameterless
        /// constructor leaves it at DateTime.MinValue, and copy requests never set it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated{
            get{ return this.RecordCreationDate;}
            set{ this.RecordCreationDate = value;}
        } 


				//Date modified
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        
        
        public virtual DateTime RecordLastModifiedDate{ get; set; }
        
         
        
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified{
            get{ return this.RecordLastModifiedDate;}
            set{ this.RecordLastModifiedDate = value;}
        } 


				//State ((1) Active | (2) Deleted | (3) Transaction)
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        
        public virtual short RecordStatus{ get; set; }
        
         
        
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state{
            get{ return this.RecordStatus;}
            set{ this.RecordStatus = value;}
        } 


        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1, 2 and 3 to Active, Deleted and Transaction. Any other value, such as the 0
            // left by the parameterless constructor, reads as UnknownType.
            get
            {
                
                short CONSTANT_ACTIVE_STATUS = (short)1;
                short CONSTANT_DELETED_STATUS = (short)2;
                short CONSTANT_TRANSACTION_STATUS = (short)3;
                
    					 	if (this.RecordStatus == CONSTANT_ACTIVE_STATUS) return RecordStatusTypes.Active; 
    						else if (this.RecordStatus == CONSTANT_DELETED_STATUS) return RecordStatusTypes.Deleted; 
    						else if (this.RecordStatus == CONSTANT_TRANSACTION_STATUS) return RecordStatusTypes.Transaction; 
    						else return RecordStatusTypes.UnknownType;
            }
            // Active writes 1 and Deleted writes 2. For any other enum value the switch has no
            // matching case, and RecordStatus keeps its current value.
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


    }
}
