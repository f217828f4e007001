/*
 * Maps one row of the zwximtss table to an entity holding a timesheet section id, approval details
 * (who, when and a comment), a link number, creation and modification dates and a numeric state.
 * The context-taking constructor stores the context and can apply defaults and assign a new record
 * id. CopyRecord returns a fluent request whose WithFields and ExceptFields choose among the six
 * Fields members; Into writes the chosen values onto a target, and
 * AsPegasusWebXchangeTimesheetSectionDetail first creates that target. RecordStatusType is a
 * computed view of the state number, not a column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Same literal as both name methods below; a table rename must update all three.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("zwximtss")]
    public class PegasusWebXchangeTimesheetSectionDetail : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
    	public override string GetTableName()
    	{
    	    return "zwximtss";
    	}
    	
    	/// <summary>
    	/// Static twin of GetTableName, giving the same name without needing an instance.
    	/// </summary>
    	public static string GetDatabaseTableName()
    	{
    	    return "zwximtss";
    	}
        
        /// <summary>
        /// Required for EntityFramwork / Linq Queryable constructor
        /// </summary>
        public PegasusWebXchangeTimesheetSectionDetail()
        {			
        }
        
        /// <summary>
        /// Context is stored first, then defaults, then the id; with setDefaultValues false the
        /// strings stay null and the two dates stay DateTime.MinValue.
        /// </summary>
        public PegasusWebXchangeTimesheetSectionDetail(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
    	
        /// <summary>
        /// ApprovedDate is left null while ApprovedBy and ApprovalComment get empty strings, so the
        /// approval columns do not all start from the same kind of empty value; TimesheetSectionId
        /// and LinkToPwxTimesheetEmployeeDetails stay 0 on a fresh instance.
        /// </summary>
        public void SetDefaultValues()
        {
            this.ApprovedBy = "";
            this.ApprovalComment = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }
        
        /// <summary>
        /// RecordId has no Fields member, so copies never inherit it; this is the step that gives a
        /// record its own.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
            
        /// <summary>
        /// Copy this record without the Primary Key(s) and Auto-Increment field(s)
        /// </summary>
        public PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest CopyRecord()
    	{
    		// No values are captured here; the request holds this instance and reads it when Into
    		// runs.
    		return new PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest(this);
    	}
        
        
        /// <summary>
        /// Stored as decimal though it holds an id; the Range attribute allows -999999999 to
        /// 9999999999, so 9999999999 passes validation while 10000000000 fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zo_sectid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Timesheet section ID")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TimesheetSectionId { get; set; }
            	    	    
    	/// <summary>
    	/// Compile-time error on use and excluded from mapping; every underscore alias in this
    	/// class behaves the same way.
    	/// </summary>
    	[Obsolete("Use property 'TimesheetSectionId' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual decimal _zo_sectid { get; set; }	
        
        [System.ComponentModel.DataAnnotations.Schema.Column("zo_appman")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Approved by")]
        public virtual string ApprovedBy { get; set; }
            	    	    
    	[Obsolete("Use property 'ApprovedBy' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual string _zo_appman { get; set; }	
        
        /// <summary>
        /// Nullable, so unlike the creation and modification dates it can hold no value; Into
        /// copies a null as readily as a date.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zo_appdte")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Approved date")]
        public virtual global::System.Nullable<global::System.DateTime> ApprovedDate { get; set; }
            	    	    
    	[Obsolete("Use property 'ApprovedDate' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual global::System.Nullable<global::System.DateTime> _zo_appdte { get; set; }	
        
        [System.ComponentModel.DataAnnotations.Schema.Column("zo_comment")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Approval comment")]
        public virtual string ApprovalComment { get; set; }
            	    	    
    	[Obsolete("Use property 'ApprovalComment' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual string _zo_comment { get; set; }	
        
        /// <summary>
        /// Plain int column; the navigation property below is a separate member, and Into copies
        /// only this number, never the navigation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zo_imtseid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Link to ZWXIMTSE")]
        public virtual int LinkToPwxTimesheetEmployeeDetails { get; set; }
            	    	    
    	[Obsolete("Use property 'LinkToPwxTimesheetEmployeeDetails' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual int _zo_imtseid { get; set; }	
        
        /// <summary>
        /// Date created
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
            	    	    
    	[Obsolete("Use property 'RecordCreationDate' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual global::System.DateTime _datecreated { get; set; }	
        
        /// <summary>
        /// Date modified
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }
            	    	    
    	[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual global::System.DateTime _datemodified { get; set; }	
        
        /// <summary>
        /// Numeric code behind RecordStatusType; SetDefaultValues starts it at 1, which reads as
        /// Active.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
            	    	    
    	[Obsolete("Use property 'RecordStatus' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual short _state { get; set; }	
        
        /// <summary>
        /// Not listed in Fields, so neither WithFields nor ExceptFields can select it for copying.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Tsheet Emp. Detail")]    	
        public virtual PegasusWebXchangeTimesheetEmployeeDetail PegasusWebXchangeTimesheetEmployeeDetail { get; set; }
            
        
        
        /// <summary>
        /// Recomputed from RecordStatus on each read rather than stored.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
         [DelegateDecompiler.Computed]

    	public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType  
        {
            // Codes 1, 2 and 3 map to Active, Deleted and Transaction in that order; a stored 5
            // returns UnknownType.
            get { short Active = 1;
short Deleted = 2;
short Transaction = 3;

                if (RecordStatus == Active)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                }
                else if (RecordStatus == Deleted)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                }
                else if (RecordStatus == Transaction)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                }
                else 
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
                }                
            }
            // Assigning Transaction or UnknownType falls through the switch and leaves
            // RecordStatus unchanged, so a record cannot be moved to state 3 through this
            // property.
            set
            {
                switch(value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active : RecordStatus = 1;
                       break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted : RecordStatus = 2;
                       break;                 
                }
            }
        }
                  
        /// <summary>
        /// Declaration of Class which contains required and optional properties for the CopyRecord() action.
        /// </summary>
        public class PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest
        {    	
            /// <summary>
            /// Source record read by Into; set once in the constructor and never replaced.
            /// </summary>
            private PegasusWebXchangeTimesheetSectionDetail ParentEntity { get; set; }
            private PegasusWebXchangeTimesheetSectionDetail TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// While empty, Into treats every field as included.
            /// </summary>
            private List<PegasusWebXchangeTimesheetSectionDetail.Fields> IncludedFields { get; set; } = new List<PegasusWebXchangeTimesheetSectionDetail.Fields>();
            private List<PegasusWebXchangeTimesheetSectionDetail.Fields> ExcludedFields { get; set; } = new List<PegasusWebXchangeTimesheetSectionDetail.Fields>();
            
            public PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest(PegasusWebXchangeTimesheetSectionDetail entity)
            {
                ParentEntity = entity;
            }
            
            /// <summary>
            /// Specify which fileds should be copied to the new record.
            /// </summary>
            public PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest WithFields(PegasusWebXchangeTimesheetSectionDetail.Fields field, params PegasusWebXchangeTimesheetSectionDetail.Fields[] fields)
            {
                // Each call discards the previous inclusion list; the first argument ends up last
                // in the list, which has no effect on the outcome.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                
                return this;
            }
            
            /// <summary>
            /// Specify which fileds should NOT be copied to the new record (All non-mentioned fields will be copied).
            /// </summary>
            public PegasusWebXchangeTimesheetSectionDetailCopyRecordRequest ExceptFields(PegasusWebXchangeTimesheetSectionDetail.Fields field, params PegasusWebXchangeTimesheetSectionDetail.Fields[] fields)
            {
                // Each call discards the previous exclusion list too, so
                // ExceptFields(ApprovedBy).ExceptFields(ApprovedDate) excludes only ApprovedDate.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                
                return this;
            }
            
            /// <summary>
            /// Apply the information fields from the old record onto the new record.
            /// </summary>
            public void Into(PegasusWebXchangeTimesheetSectionDetail template)
            {      	
                // Six independent checks in alphabetical order of the Fields members; none depends
                // on another, so their order does not matter. A field is copied when it is absent
                // from ExcludedFields and either IncludedFields is empty or contains it; for
                // example ExceptFields(ApprovedBy, ApprovedDate) with no WithFields copies the
                // other four.
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovalComment) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovalComment)))
                    template.ApprovalComment = ParentEntity.ApprovalComment;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovedBy)))
                    template.ApprovedBy = ParentEntity.ApprovedBy;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.ApprovedDate)))
                    template.ApprovedDate = ParentEntity.ApprovedDate;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.LinkToPwxTimesheetEmployeeDetails) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.LinkToPwxTimesheetEmployeeDetails)))
                    template.LinkToPwxTimesheetEmployeeDetails = ParentEntity.LinkToPwxTimesheetEmployeeDetails;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.TimesheetSectionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetSectionDetail.Fields.TimesheetSectionId)))
                    template.TimesheetSectionId = ParentEntity.TimesheetSectionId;
            }
            
            /// <summary>
            /// Create a new record in memory.
            /// </summary>
            public PegasusWebXchangeTimesheetSectionDetail AsPegasusWebXchangeTimesheetSectionDetail()
            {
                // With a context, the target comes from the context's factory with arguments false
                // and true, and the cast requires a CompanyDatabase or throws
                // InvalidCastException; without one, the parameterless constructor is used, which
                // assigns no defaults, id or context of its own.
                var record = ParentEntity.ParentContext != null ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangeTimesheetSectionDetail(false, true) : new PegasusWebXchangeTimesheetSectionDetail();
                this.Into(record);
                return record;
            }
        }    
        
        
	    /// <summary>
	    /// Only these six columns can be copied; a new mapped property needs a member here and a
	    /// block in Into, or copies silently leave it at the target's value.
	    /// </summary>
	    public enum Fields
	    {
		    /// <summary>
            /// comment
            /// </summary>
            ApprovalComment,
		    /// <summary>
            /// appman
            /// </summary>
            ApprovedBy,
		    /// <summary>
            /// appdte
            /// </summary>
            ApprovedDate,
		    /// <summary>
            /// imtseid
            /// </summary>
            LinkToPwxTimesheetEmployeeDetails,
		    /// <summary>
            /// state
            /// </summary>
            RecordStatus,
		    /// <summary>
            /// sectid
            /// </summary>
            TimesheetSectionId,
	    }
    }
}
