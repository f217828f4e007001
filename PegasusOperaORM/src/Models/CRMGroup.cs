/*
 * Maps rows of the dmgroup table to an entity and lets one group's column values be copied into
 * another record. A record is built either bare or through the context-taking constructor, which
 * stores the context and then optionally fills defaults and a new record id. RecordStatusType
 * exposes the short RecordStatus column as RecordStatusTypes. CopyRecord returns a nested request
 * whose WithFields and ExceptFields lists decide which properties Into copies. AsCRMGroup creates
 * the target, through the stored context when there is one, and then fills it with Into.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// This class models the dmgroup table in the Pegasus Opera 3 Sales Enquiry database.
    /// </summary>

    [Table("dmgroup")]
    public class CRMGroup: CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as GetDatabaseTableName and the Table attribute, so a table
        /// rename has to change all three.
        /// </summary>
        public override string GetTableName()
        {
            return "dmgroup";
        }

        /// <summary>
        /// Static form of the table name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmgroup";
        }

        

        /// <summary>
        /// Leaves every property at its CLR default: strings and the link collection null, ints 0,
        /// non-nullable dates DateTime.MinValue, nullable dates null, and no context. AsCRMGroup
        /// falls back to this when the source record has no context.
        /// </summary>
        public CRMGroup()
        {
        }

        /// <summary>
        /// The context is stored first, then defaults are applied before the record id is set. With
        /// both flags false, the result differs from the bare constructor only in having a context.
        /// </summary>
        public CRMGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();

        }
        
        
        /// <summary>
        /// This method is used to set default values.
        /// </summary>
               
        public void SetDefaultValues()
        {
            // GroupID gets its own value from JxNewId, separate from the RecordId that
            // SetNewRecordId assigns through NewId.
            this.GroupID = JxNewId(); //Maps to DMGROUP.GROUPID
            this.GroupName = ""; //Maps to DMGROUP.GROUPNAME
            this.GroupDescription = ""; //Maps to DMGROUP.GROUPDESC
            this.HistoryText = ""; //Maps to DMGROUP.HISTTEXT
            this.RecordCreationDate = Now(); //Maps to DMGROUP.DATECREATED
            this.RecordLastModifiedDate = Now(); //Maps to DMGROUP.DATEMODIFIED
            // A state of 1 reads back as RecordStatusTypes.Active. CreatedID, OwnerID,
            // ParentGroupID, CreatedOn and ChangedOn are not set here, so on a fresh record the
            // ints stay 0 and the nullable dates stay null.
            this.RecordStatus = 1; //Maps to DMGROUP.STATE
        }

        

        /// <summary>
        /// Changes only RecordId. GroupID is assigned separately in SetDefaultValues.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();

        }

        /// <summary>
        /// Nothing is copied yet. The request keeps a reference to this record, so the values
        /// copied are the ones this record holds when Into or AsCRMGroup finally runs.
        /// </summary>
        public CRMGroupCopyRecordRequest CopyRecord()
        {
            return new CRMGroupCopyRecordRequest(this);
        }

        /// <summary>
        /// Maps to Fgroupid in table DMGROUP
        /// </summary>
        [Column("groupid")]
        [Display(Name="Group ID")]
        [OperaRequired(ErrorMessage="Group ID must be specified", DataType=OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int GroupID { get; set; }
        /// <summary>
        /// Each underscore-named property is NotMapped and marked Obsolete with error set to true.
        /// Any code that uses one fails to compile, and only the named property above each alias
        /// reaches the table.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GroupID' instead.", true)]
        public virtual int _groupid { get; set; }

        /// <summary>
        /// Maps to Fparentid in table DMGROUP
        /// </summary>
        [Column("parentid")]
        [Display(Name="Parent Group ID")]
        public virtual int ParentGroupID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ParentGroupID' instead.", true)]
        public virtual int _parentid { get; set; }

        /// <summary>
        /// Maps to Fcreatedid in table DMGROUP
        /// </summary>
        [Column("createdid")]
        [Display(Name="Created ID")]
        [OperaRequired(ErrorMessage="Created ID must be specified", DataType=OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int CreatedID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreatedID' instead.", true)]
        public virtual int _createdid { get; set; }

        /// <summary>
        /// Maps to Fownerid in table DMGROUP
        /// </summary>
        [Column("ownerid")]
        [Display(Name="Owner ID")]
        [OperaRequired(ErrorMessage="Owner ID must be specified", DataType=OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int OwnerID { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OwnerID' instead.", true)]
        public virtual int _ownerid { get; set; }

        /// <summary>
        /// Maps to Fgroupname in table DMGROUP
        /// </summary>
        [Column("groupname")]
        [Display(Name="Group Name")]
        [OperaRequired(ErrorMessage="Group Name must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string GroupName { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupName' instead.", true)]
        public virtual string _groupname { get; set; }

        /// <summary>
        /// Maps to Fcreatedon in table DMGROUP
        /// </summary>
        [Column("createdon")]
        [Display(Name="Created On")]
        public virtual DateTime? CreatedOn { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CreatedOn' instead.", true)]
        public virtual DateTime? _createdon { get; set; }

        /// <summary>
        /// Maps to Fchangedon in table DMGROUP
        /// </summary>
        [Column("changedon")]
        [Display(Name="Changed On")]
        public virtual DateTime? ChangedOn { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangedOn' instead.", true)]
        public virtual DateTime? _changedon { get; set; }

        /// <summary>
        /// Maps to Fgroupdesc in table DMGROUP
        /// </summary>
        [Column("groupdesc")]
        [Display(Name="Group Description")]
        public virtual string GroupDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GroupDescription' instead.", true)]
        public virtual string _groupdesc { get; set; }

        /// <summary>
        /// Maps to Fhisttext in table DMGROUP
        /// </summary>
        [Column("histtext")]
        [Display(Name="History Text")]
        public virtual string HistoryText { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HistoryText' instead.", true)]
        public virtual string _histtext { get; set; }

        /// <summary>
        /// Maps to Fdatecreated in table DMGROUP
        /// </summary>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Maps to Fdatemodified in table DMGROUP
        /// </summary>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Maps to Fstate in table DMGROUP
        /// </summary>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Navigation collection of contact-to-group link rows. Neither constructor assigns it and
        /// Into does not copy it, so a copied group starts without links.
        /// </summary>
        [Display(Name="Collection of Contacts/Groups")]
        public virtual ICollection<CRMContactGroupLink> CRMContactGroupLinks { get; set; }

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            
            get
            {
                 
                // State 1 gives Active, 2 gives Deleted and 3 gives Transaction. Any other value,
                // such as the 0 on a record from the bare constructor, gives UnknownType. The
                // locals are short so each comparison is short against short.
                short guard0 = 1;
                short guard1 = 2;
                short guard2 = 3; if(RecordStatus == guard0) return RecordStatusTypes.Active; else if(RecordStatus == guard1) return RecordStatusTypes.Deleted; else if(RecordStatus == guard2) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
                }
            set
            {
                // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
                // RecordStatus as it was, so setting Transaction on a record with state 1 and
                // reading back gives Active.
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

        #region Copy Entity Functionality
        
        /// <summary>
        /// Builder returned by CopyRecord. It holds the source record and two field lists, both
        /// starting empty, which means every field is copied.
        /// </summary>
        public class CRMGroupCopyRecordRequest
        {
            private CRMGroup ParentEntity { get; set; }
            private CRMGroup TemplateSalesAccount { get; set; }
      
            /// <summary>
            /// An empty list lets every Fields member through. A non-empty list limits copying to
            /// its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion wins over inclusion: a field present in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMGroupCopyRecordRequest(CRMGroup entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the inclusion list rather than extending it, so a second call discards the
            /// first call's fields. The required first argument keeps the list non-empty and is
            /// appended after the params: WithFields(GroupName, GroupDescription) gives
            /// [GroupDescription, GroupName]. Returns the same request for chaining.
            /// </summary>
            public CRMGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-on-each-call behaviour as WithFields, applied to the exclusion list.
            /// </summary>
            public CRMGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Overwrites each eligible field on the target with the source's value. For example,
            /// WithFields(GroupName, GroupDescription) followed by ExceptFields(GroupName) copies
            /// only GroupDescription. RecordId, the two record dates, the context and
            /// CRMContactGroupLinks are never copied, so the target keeps its own values for them.
            /// </summary>
            public void Into(CRMGroup template)
            {
                if (!ExcludedFields.Contains(Fields.ChangedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangedOn)))
                    template.ChangedOn = this.ParentEntity.ChangedOn;
                
                if (!ExcludedFields.Contains(Fields.CreatedID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedID)))
                    template.CreatedID = this.ParentEntity.CreatedID;
                
                if (!ExcludedFields.Contains(Fields.CreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedOn)))
                    template.CreatedOn = this.ParentEntity.CreatedOn;
                
                if (!ExcludedFields.Contains(Fields.GroupDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupDescription)))
                    template.GroupDescription = this.ParentEntity.GroupDescription;
                
                // GroupID is included by default, so a full copy replaces any id the target got
                // from SetDefaultValues with the source's. Exclude Fields.GroupID to keep the
                // target's own value.
                if (!ExcludedFields.Contains(Fields.GroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupID)))
                    template.GroupID = this.ParentEntity.GroupID;
                
                if (!ExcludedFields.Contains(Fields.GroupName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupName)))
                    template.GroupName = this.ParentEntity.GroupName;
                
                if (!ExcludedFields.Contains(Fields.HistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HistoryText)))
                    template.HistoryText = this.ParentEntity.HistoryText;
                
                if (!ExcludedFields.Contains(Fields.OwnerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OwnerID)))
                    template.OwnerID = this.ParentEntity.OwnerID;
                
                if (!ExcludedFields.Contains(Fields.ParentGroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ParentGroupID)))
                    template.ParentGroupID = this.ParentEntity.ParentGroupID;
                
                // The raw short is copied, so a state of 3 (Transaction) carries over even though
                // the RecordStatusType setter cannot write it.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                
            }

            /// <summary>
            /// A record from the context goes through GetNewCRMGroup(false, true). Without a
            /// context the bare constructor is used, so every property Into skips stays at its CLR
            /// default, e.g. RecordCreationDate is DateTime.MinValue.
            /// </summary>
            public CRMGroup AsCRMGroup()
            {
                CRMGroup template;

                // ParentContext is cast to CompanyDatabase to reach GetNewCRMGroup. The
                // context-taking constructor only ever stores a CompanyDatabase.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMGroup(false, true);
                else
                    template = new CRMGroup();

                Into(template);

                return template;
            }
        }

        #endregion
        

        /// <summary>
        /// One member per property the copy request can transfer. A new copyable property needs
        /// both a member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            ChangedOn,
            CreatedID,
            CreatedOn,
            GroupDescription,
            GroupID,
            GroupName,
            HistoryText,
            OwnerID,
            ParentGroupID,
            RecordStatus
        }

    }

}
