/*
 * Maps rows of the dmfaults table to an entity and lets one fault code's values be copied into
 * another record. The context-taking constructor keeps the context, then optionally applies
 * defaults and a new record id; the bare constructor does neither. RecordStatusType translates the
 * short state column to and from RecordStatusTypes. CopyRecord returns a nested request whose
 * inclusion and exclusion lists decide which properties Into copies. AsZaltatoHelpdeskFaultCode
 * creates the target, via the stored context when present, before calling Into.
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
    /// This class models the dmfaults table in the Pegasus Opera 3 Sales Enquiry database.
    /// </summary>

    [Table("dmfaults")]
    public class ZaltatoHelpdeskFaultCode: CoreModelClass
    {
        /// <summary>
        /// Same literal as GetDatabaseTableName and the Table attribute, so a rename must touch all
        /// three.
        /// </summary>
        public override string GetTableName()
        {
            return "dmfaults";
        }

        public static string GetDatabaseTableName()
        {
            return "dmfaults";
        }

        

        /// <summary>
        /// Every property keeps its CLR default and no context is set. AsZaltatoHelpdeskFaultCode
        /// uses this constructor when the source has no context.
        /// </summary>
        public ZaltatoHelpdeskFaultCode()
        {
        }

        /// <summary>
        /// The context is stored before either optional step, and defaults are applied before the
        /// record id.
        /// </summary>
        public ZaltatoHelpdeskFaultCode(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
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
            // No separate identifier is generated here. MaxHoursToSchedule, MaxMinutesToSchedule
            // and WorkingHours are not set, so a new record holds 0, 0 and false.
            this.dmfaultsCode = ""; //Maps to DMFAULTS.CODE
            this.dmfaultsDescription = ""; //Maps to DMFAULTS.DESCRIPT
            this.RecordCreationDate = Now(); //Maps to DMFAULTS.DATECREATED
            this.RecordLastModifiedDate = Now(); //Maps to DMFAULTS.DATEMODIFIED
            // State 1 reads back as Active through RecordStatusType.
            this.RecordStatus = 1; //Maps to DMFAULTS.STATE
        }

        

        public void SetNewRecordId()
        {
            // Sets only RecordId from NewId. SetDefaultValues never touches it.
            this.RecordId = this.NewId();

        }

        /// <summary>
        /// Returns a builder. Nothing is copied until Into or AsZaltatoHelpdeskFaultCode is called on
        /// it.
        /// </summary>
        public ZaltatoHelpdeskFaultCodeCopyRecordRequest CopyRecord()
        {
            return new ZaltatoHelpdeskFaultCodeCopyRecordRequest(this);
        }

        /// <summary>
        /// Maps to Fcode in table DMFAULTS
        /// </summary>
        [Column("code")]
        [Display(Name="Code")]
        public virtual string dmfaultsCode { get; set; }
        /// <summary>
        /// The underscore-named aliases are NotMapped and Obsolete with error set to true, so any
        /// use of one is a compile error, not a silent write.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmfaultsCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// Maps to Fdescript in table DMFAULTS
        /// </summary>
        [Column("descript")]
        [Display(Name="Description")]
        public virtual string dmfaultsDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'dmfaultsDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// Maps to Fschdhours in table DMFAULTS
        /// </summary>
        [Column("schdhours")]
        [Display(Name="Max Hours To Schedule")]
        [Range(typeof(Decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxHoursToSchedule { get; set; }
        /// <summary>
        /// The Range on MaxHoursToSchedule, -999 to 9999, is enforced only when DataAnnotations
        /// validation runs, not on assignment. The default of 0 lies inside it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaxHoursToSchedule' instead.", true)]
        public virtual decimal _schdhours { get; set; }

        /// <summary>
        /// Maps to Fschdmins in table DMFAULTS
        /// </summary>
        [Column("schdmins")]
        [Display(Name="Max Minutes To Schedule")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaxMinutesToSchedule { get; set; }
        /// <summary>
        /// MaxMinutesToSchedule is likewise checked against -9 to 99 only during validation.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaxMinutesToSchedule' instead.", true)]
        public virtual decimal _schdmins { get; set; }

        /// <summary>
        /// Maps to Fworkhours in table DMFAULTS
        /// </summary>
        [Column("workhours")]
        [Display(Name="Working Hours")]
        public virtual bool WorkingHours { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WorkingHours' instead.", true)]
        public virtual bool _workhours { get; set; }

        /// <summary>
        /// Maps to Fdatecreated in table DMFAULTS
        /// </summary>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Maps to Fdatemodified in table DMFAULTS
        /// </summary>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Maps to Fstate in table DMFAULTS
        /// </summary>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            
            get
            {
                 
                // State 1 is Active, 2 is Deleted and 3 is Transaction. Any other value, including
                // 0 from the bare constructor, is UnknownType.
                short guard0 = 1;
                short guard1 = 2;
                short guard2 = 3; if(RecordStatus == guard0) return RecordStatusTypes.Active; else if(RecordStatus == guard1) return RecordStatusTypes.Deleted; else if(RecordStatus == guard2) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
                }
            set
            {
                // Only Active and Deleted change RecordStatus. Transaction or UnknownType is
                // ignored, so a later read returns the earlier state.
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
        /// Builder holding the source record and two field lists. Empty lists mean copy every
        /// field.
        /// </summary>
        public class ZaltatoHelpdeskFaultCodeCopyRecordRequest
        {
            private ZaltatoHelpdeskFaultCode ParentEntity { get; set; }
            private ZaltatoHelpdeskFaultCode TemplateSalesAccount { get; set; }
      
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoHelpdeskFaultCodeCopyRecordRequest(ZaltatoHelpdeskFaultCode entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the inclusion list. The first argument is added after the params
            /// array, so the list is never empty after this call.
            /// </summary>
            public ZaltatoHelpdeskFaultCodeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces the exclusion list. Exclusion takes priority over inclusion in
            /// Into.
            /// </summary>
            public ZaltatoHelpdeskFaultCodeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field that is not excluded and either listed or covered by an empty
            /// inclusion list, overwriting the target. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate and the context are never copied. For example,
            /// ExceptFields(WorkingHours) alone copies the other five fields.
            /// </summary>
            public void Into(ZaltatoHelpdeskFaultCode template)
            {
                if (!ExcludedFields.Contains(Fields.dmfaultsCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmfaultsCode)))
                    template.dmfaultsCode = this.ParentEntity.dmfaultsCode;
                
                if (!ExcludedFields.Contains(Fields.dmfaultsDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmfaultsDescription)))
                    template.dmfaultsDescription = this.ParentEntity.dmfaultsDescription;
                
                if (!ExcludedFields.Contains(Fields.MaxHoursToSchedule) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxHoursToSchedule)))
                    template.MaxHoursToSchedule = this.ParentEntity.MaxHoursToSchedule;
                
                if (!ExcludedFields.Contains(Fields.MaxMinutesToSchedule) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxMinutesToSchedule)))
                    template.MaxMinutesToSchedule = this.ParentEntity.MaxMinutesToSchedule;
                
                // The raw short is copied, so a source state of 3 (Transaction) reaches the target
                // unchanged.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                
                if (!ExcludedFields.Contains(Fields.WorkingHours) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingHours)))
                    template.WorkingHours = this.ParentEntity.WorkingHours;
                
            }

            /// <summary>
            /// With a context, the target comes from GetNewZaltatoHelpdeskFaultCode(false, true) on
            /// the CompanyDatabase. Otherwise the bare constructor is used, leaving skipped
            /// properties at defaults such as DateTime.MinValue for both record dates.
            /// </summary>
            public ZaltatoHelpdeskFaultCode AsZaltatoHelpdeskFaultCode()
            {
                ZaltatoHelpdeskFaultCode template;

                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoHelpdeskFaultCode(false, true);
                else
                    template = new ZaltatoHelpdeskFaultCode();

                Into(template);

                return template;
            }
        }

        #endregion
        

        /// <summary>
        /// One member per property the copy request can transfer. A new copyable property needs a
        /// member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            dmfaultsCode,
            dmfaultsDescription,
            MaxHoursToSchedule,
            MaxMinutesToSchedule,
            RecordStatus,
            WorkingHours
        }

    }

}
