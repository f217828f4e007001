/*
 * Maps one row of the ldetl table, holding four string columns plus creation, modification and
 * state columns, to an entity. Records come from the context-aware constructor, which can fill
 * defaults and a new id, or from the parameterless one. CopyRecord returns a fluent request whose
 * include and exclude lists of Fields decide which of five properties Into copies onto another
 * record. AsEditionEdiLookupDetail creates the target itself before copying into it.
 * RecordStatusType converts the stored state short to RecordStatusTypes and back.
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
    /// The Table attribute and both table-name methods must spell the same name to stay consistent.
    /// </summary>
    [Table("ldetl")]
    public class EditionEdiLookupDetail : CoreModelClass
    {
        public override string GetTableName()
        {
            return "ldetl";
        }


        public static string GetDatabaseTableName()
        {
            return "ldetl";
        }
        /// <summary>
        /// Sets no context, defaults or id, so every string starts null, RecordStatus is 0 and both
        /// record dates are DateTime.MinValue.
        /// </summary>
        public EditionEdiLookupDetail(){
            
        }
    
        /// <summary>
        /// The flags are independent; the context is assigned first, then defaults, then the new
        /// id.
        /// </summary>
        public EditionEdiLookupDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            
            if (setDefaultValues)
                this.SetDefaultValues();
            
            if (setRecordNewId)
                this.SetNewRecordId();

            
        }
    
        /// <summary>
        /// The four string columns become empty strings rather than null, and RecordStatus 1 reads
        /// as Active. Calling it again on a loaded record overwrites these values and resets both
        /// timestamps from Now().
        /// </summary>
        public void SetDefaultValues() 
        {
            this.TableName = "";
    				this.TableEntryCode = "";
    				this.TableEntryDescription = "";
    				this.SpecialUse = "";
    				
    				this.RecordCreationDate = Now(); 
            this.RecordLastModifiedDate = Now(); 
    				this.RecordStatus = 1; 

                }
    
        /// <summary>
        /// Overwrites RecordId with whatever the inherited NewId() returns.
        /// </summary>
        public void SetNewRecordId() 
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// The request holds a reference to this record and reads from it only when Into runs, so
        /// later edits to the source are included.
        /// </summary>
        public EditionEdiLookupDetailCopyRecordRequest CopyRecord()
        {
            return new EditionEdiLookupDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// A field is copied only if it is not excluded and the include list is empty or names it.
        /// Example: ExceptFields(Fields.RecordStatus) alone copies the other four fields.
        /// </summary>
        public class EditionEdiLookupDetailCopyRecordRequest
        {
            private EditionEdiLookupDetail ParentEntity { get; set; }
            private EditionEdiLookupDetail TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
    
            public EditionEdiLookupDetailCopyRecordRequest(EditionEdiLookupDetail entity)
            {
                ParentEntity = entity;
            }
    
            /// <summary>
            /// Replaces any earlier include list rather than extending it, and the required first
            /// argument keeps the list non-empty.
            /// </summary>
            public EditionEdiLookupDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
    
            /// <summary>
            /// Replaces any earlier exclude list; exclusion overrides inclusion in Into.
            /// </summary>
            public EditionEdiLookupDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
    
            /// <summary>
            /// RecordId and the two record dates have no Fields entry, so the target keeps its own
            /// values for them. A null target throws NullReferenceException on the first field that
            /// passes the filter.
            /// </summary>
            public void Into(EditionEdiLookupDetail template)
            {
                // Copies the raw state short, so a source of 2 makes the target read as Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
    
                if (!ExcludedFields.Contains(Fields.SpecialUse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpecialUse)))
                    template.SpecialUse = ParentEntity.SpecialUse;
    
                if (!ExcludedFields.Contains(Fields.TableEntryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableEntryCode)))
                    template.TableEntryCode = ParentEntity.TableEntryCode;
    
                if (!ExcludedFields.Contains(Fields.TableEntryDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableEntryDescription)))
                    template.TableEntryDescription = ParentEntity.TableEntryDescription;
    
                if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
                    template.TableName = ParentEntity.TableName;
    
            }
    
            /// <summary>
            /// With no context, the parameterless constructor is used, so skipped fields stay null
            /// or 0 and no RecordId is set here.
            /// </summary>
            public EditionEdiLookupDetail AsEditionEdiLookupDetail()
            {
                // A non-null ParentContext must be a CompanyDatabase or the cast throws
                // InvalidCastException; that branch gets its record from
                // GetNewEditionEdiLookupDetail(false, true).
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiLookupDetail(false, true) : new EditionEdiLookupDetail();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// A property is copyable only if it has an entry here and a matching block in Into.
        /// </summary>
        public enum Fields {
            RecordStatus,
            SpecialUse,
            TableEntryCode,
            TableEntryDescription,
            TableName
        }

				//Table Name
        [Column("ll_code")]
        [Display(Name="Table Name")]
        
        
        public virtual string TableName{ get; set; }
        
        
        
        /// <summary>
        /// The underscore aliases are NotMapped and forward to the mapped property, and Obsolete
        /// with true makes any use a compile error.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _ll_code{
            get{ return this.TableName;}
            set{ this.TableName = value;}
        } 


				//Table Entry Code
        [Column("ll_entry")]
        [Display(Name="Table Entry Code")]
        
        
        public virtual string TableEntryCode{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'TableEntryCode' instead.", true)]
        public virtual string _ll_entry{
            get{ return this.TableEntryCode;}
            set{ this.TableEntryCode = value;}
        } 


				//Table Entry Desc.
        [Column("ll_desc")]
        [Display(Name="Table Entry Desc.")]
        
        
        public virtual string TableEntryDescription{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'TableEntryDescription' instead.", true)]
        public virtual string _ll_desc{
            get{ return this.TableEntryDescription;}
            set{ this.TableEntryDescription = value;}
        } 


				//Special Use
        [Column("ll_special")]
        [Display(Name="Special Use")]
        
        
        public virtual string SpecialUse{ get; set; }
        
        
        
        [NotMapped]
        [Obsolete("Use property 'SpecialUse' instead.", true)]
        public virtual string _ll_special{
            get{ return this.SpecialUse;}
            set{ this.SpecialUse = value;}
        } 


				//Date created
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        
        
        public virtual DateTime RecordCreationDate{ get; set; }
        
         
        
        /// <summary>
        /// RecordCreationDate is non-nullable and OperaRequired, so it is set only by
        /// SetDefaultValues and never by a copy request.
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
            // Values 1, 2 and 3 map to Active, Deleted and Transaction, and anything else, such as
            // 0, gives UnknownType.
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
            // Only Active (1) and Deleted (2) have cases; any other enum value leaves RecordStatus
            // as it was.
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
