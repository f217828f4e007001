/*
 * Maps one row of the zwximtsh table to an entity holding an employee id, a payment/deduction
 * text, an hours amount, creation and modification dates and a numeric state. A new record is
 * built through the context-taking constructor, which stores the context and can fill defaults and
 * a fresh record id. CopyRecord starts a fluent copy request: WithFields and ExceptFields narrow
 * which of the four Fields members are copied, and Into or
 * AsPegasusWebXchangeTimesheetPaymentDeduction applies them to a target record. RecordStatusType
 * translates the numeric state to and from the RecordStatusTypes enumeration without being stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// This table name must match the strings returned by GetTableName and GetDatabaseTableName;
    /// all three are separate literals, so renaming the table means changing each one.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("zwximtsh")]
    public class PegasusWebXchangeTimesheetPaymentDeduction : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
    	public override string GetTableName()
    	{
    	    return "zwximtsh";
    	}
    	
    	public static string GetDatabaseTableName()
    	{
    	    return "zwximtsh";
    	}
        
        /// <summary>
        /// Required for EntityFramwork / Linq Queryable constructor
        /// </summary>
        public PegasusWebXchangeTimesheetPaymentDeduction()
        {			
        }
        
        /// <summary>
        /// The two flags act independently: with both false only the context is stored, and every
        /// column keeps its type default (null string, 0, DateTime.MinValue) until set.
        /// </summary>
        public PegasusWebXchangeTimesheetPaymentDeduction(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
    	
        /// <summary>
        /// Fills only PaymentDeduction, the two dates and the state; PwxTimesheetEmployeeId and
        /// Hours are left untouched, so they stay 0 on a fresh instance, and state 1 reads back
        /// through RecordStatusType as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            this.PaymentDeduction = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }
        
        /// <summary>
        /// RecordId has no Fields member, so copies never carry the source's id; this is the step
        /// that gives a record one.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
            
        /// <summary>
        /// Copy this record without the Primary Key(s) and Auto-Increment field(s)
        /// </summary>
        public PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest CopyRecord()
    	{
    		// The request keeps a reference to this record and reads its values only when Into
    		// runs, so changes made to the source before then are what get copied.
    		return new PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest(this);
    	}
        
        
        /// <summary>
        /// PwxTimesheetEmployeeId is the only copyable column here without a Range check; Hours
        /// below is limited to -99999 through 999999, so 1000000 fails validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zs_eeid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PWX Timesheet Employee ID")]
        public virtual int PwxTimesheetEmployeeId { get; set; }
            	    	    
    	/// <summary>
    	/// Marked obsolete with error set to true, so any code using this alias fails to compile,
    	/// and NotMapped keeps it out of the table mapping; the same holds for every underscore
    	/// alias in this class.
    	/// </summary>
    	[Obsolete("Use property 'PwxTimesheetEmployeeId' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual int _zs_eeid { get; set; }	
        
        /// <summary>
        /// Payment/Deduction
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zs_payded")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Payment/Deduction")]
        public virtual string PaymentDeduction { get; set; }
            	    	    
    	[Obsolete("Use property 'PaymentDeduction' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual string _zs_payded { get; set; }	
        
        /// <summary>
        /// Hours
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("zs_hours")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Hours")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Hours { get; set; }
            	    	    
    	[Obsolete("Use property 'Hours' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual decimal _zs_hours { get; set; }	
        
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
        /// Numeric state read by RecordStatusType: 1, 2 and 3 have named meanings and any other
        /// value reads as UnknownType.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
            	    	    
    	[Obsolete("Use property 'RecordStatus' instead.", true)]
    	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
    	public virtual short _state { get; set; }	
        
        /// <summary>
        /// Navigation to the employee detail record; Into never copies it, nor the two dates.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Tsheet Emp. Detail")]    	
        public virtual PegasusWebXchangeTimesheetEmployeeDetail PegasusWebXchangeTimesheetEmployeeDetail { get; set; }
            
        
        
        /// <summary>
        /// Not a column: it is derived from RecordStatus on every read and written through to
        /// RecordStatus on set.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
         [DelegateDecompiler.Computed]

    	public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType  
        {
            // Local constants name the stored codes; for example RecordStatus 3 returns
            // Transaction, and 0 or 4 returns UnknownType.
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
            // Only Active and Deleted are written: assigning Transaction or UnknownType matches no
            // case, so RecordStatus keeps its current value and a later read still returns the old
            // type.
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
        public class PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest
        {    	
            private PegasusWebXchangeTimesheetPaymentDeduction ParentEntity { get; set; }
            private PegasusWebXchangeTimesheetPaymentDeduction TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// An empty list means no inclusion filter, so every field that is not excluded is
            /// copied.
            /// </summary>
            private List<PegasusWebXchangeTimesheetPaymentDeduction.Fields> IncludedFields { get; set; } = new List<PegasusWebXchangeTimesheetPaymentDeduction.Fields>();
            private List<PegasusWebXchangeTimesheetPaymentDeduction.Fields> ExcludedFields { get; set; } = new List<PegasusWebXchangeTimesheetPaymentDeduction.Fields>();
            
            public PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest(PegasusWebXchangeTimesheetPaymentDeduction entity)
            {
                ParentEntity = entity;
            }
            
            /// <summary>
            /// Specify which fileds should be copied to the new record.
            /// </summary>
            public PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest WithFields(PegasusWebXchangeTimesheetPaymentDeduction.Fields field, params PegasusWebXchangeTimesheetPaymentDeduction.Fields[] fields)
            {
                // Replaces any earlier inclusion list rather than adding to it, and the leading
                // field is appended after the params array, so WithFields(Hours, RecordStatus)
                // stores [RecordStatus, Hours]; order has no effect on copying.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                
                return this;
            }
            
            /// <summary>
            /// Specify which fileds should NOT be copied to the new record (All non-mentioned fields will be copied).
            /// </summary>
            public PegasusWebXchangeTimesheetPaymentDeductionCopyRecordRequest ExceptFields(PegasusWebXchangeTimesheetPaymentDeduction.Fields field, params PegasusWebXchangeTimesheetPaymentDeduction.Fields[] fields)
            {
                // Also replaces any earlier exclusion list; in Into an exclusion wins over an
                // inclusion.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                
                return this;
            }
            
            /// <summary>
            /// Apply the information fields from the old record onto the new record.
            /// </summary>
            public void Into(PegasusWebXchangeTimesheetPaymentDeduction template)
            {      	
                // Each of the four blocks copies a field only when it is not excluded and either
                // no inclusion list was given or the field is in it. Example: WithFields(Hours,
                // PaymentDeduction).ExceptFields(Hours) copies only PaymentDeduction.
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.Hours) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.Hours)))
                    template.Hours = ParentEntity.Hours;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.PaymentDeduction) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.PaymentDeduction)))
                    template.PaymentDeduction = ParentEntity.PaymentDeduction;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.PwxTimesheetEmployeeId) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.PwxTimesheetEmployeeId)))
                    template.PwxTimesheetEmployeeId = ParentEntity.PwxTimesheetEmployeeId;
                            
                if (!ExcludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PegasusWebXchangeTimesheetPaymentDeduction.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }
            
            /// <summary>
            /// Create a new record in memory.
            /// </summary>
            public PegasusWebXchangeTimesheetPaymentDeduction AsPegasusWebXchangeTimesheetPaymentDeduction()
            {
                // With a context, the record comes from the context's factory with arguments false
                // and true, and the cast throws InvalidCastException unless ParentContext is a
                // CompanyDatabase; without one, the parameterless constructor is used, which
                // assigns no defaults, id or context of its own, so only the copied fields are
                // set.
                var record = ParentEntity.ParentContext != null ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangeTimesheetPaymentDeduction(false, true) : new PegasusWebXchangeTimesheetPaymentDeduction();
                this.Into(record);
                return record;
            }
        }    
        
        
	    /// <summary>
	    /// Lists only the columns Into can copy; a new mapped property needs a member here and a
	    /// matching block in Into before copies include it.
	    /// </summary>
	    public enum Fields
	    {
		    /// <summary>
            /// hours
            /// </summary>
            Hours,
		    /// <summary>
            /// payded
            /// </summary>
            PaymentDeduction,
		    /// <summary>
            /// eeid
            /// </summary>
            PwxTimesheetEmployeeId,
		    /// <summary>
            /// state
            /// </summary>
            RecordStatus,
	    }
    }
}
