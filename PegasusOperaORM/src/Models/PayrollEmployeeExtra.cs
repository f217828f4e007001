/*
 * Represents one row of the wnxtra table as an entity with typed column properties. It also
 * provides default-value and new-id setup, an enum view over the numeric state column, and a copy
 * helper that copies only selected fields. A constructor that takes a context can fill defaults
 * and assign RecordId. CopyRecord starts a copy request: optionally narrow it with WithFields or
 * ExceptFields, then finish with Into, which writes to an existing instance, or
 * AsPayrollEmployeeExtra, which builds a new one. ParentContext lets AsPayrollEmployeeExtra obtain
 * the new instance from the owning CompanyDatabase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wnxtra")]
    [DebuggerDisplay("PayrollEmployeeExtra [EmployeeReference={EmployeeReference}]")]
    public class PayrollEmployeeExtra : CoreModelClass
    {
        /// <summary>
        /// Delegates to the static method, so callers with an instance and callers without one get
        /// the same table name.
        /// </summary>
        public override string GetTableName()
        {
            return GetDatabaseTableName();
        }

        public static string GetDatabaseTableName()
        {
            return "wnxtra";
        }

        public PayrollEmployeeExtra()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either optional step runs. If a flag is false, that
        /// step is skipped and its properties keep their CLR defaults: null strings, default
        /// DateTime and a status of 0.
        /// </summary>
        public PayrollEmployeeExtra(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null. Decimals and the bool keep 0 and false. Status 1
        /// is what RecordStatusType reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            EmployeeReference = "";
            PayrollGroupCode = "";
            RtiRandomStr = "";

            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// RecordId is not declared here, so it comes from the base class, as does NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = this.NewId();
        }

        /// <summary>
        /// The current record is the copy source. Nothing is written until Into or
        /// AsPayrollEmployeeExtra is called on the returned request.
        /// </summary>
        public PayrollEmployeeExtra.PayrollEmployeeExtraCopyRecordRequest CopyRecord()
        {
            return new PayrollEmployeeExtra.PayrollEmployeeExtraCopyRecordRequest(this);
        }

        [Column("wnx_ref")]
        [Display(Name = "Employee Ref.")] 
        [OperaRequired(ErrorMessage="Employee Ref. must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)] 
        public virtual string EmployeeReference { get; set; }
            /// <summary>
            /// NotMapped keeps this alias out of the column mapping, and the Obsolete error flag
            /// makes any use of it fail to compile.
            /// </summary>
            [NotMapped] 
            [Obsolete("Use property 'EmployeeReference' instead.", true)]
            public virtual string _wnx_ref { get; set; }

        [Column("wnx_group")]
        [Display(Name = "Group Code")] 
        public virtual string PayrollGroupCode { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
            public virtual string _wnx_group { get; set; }

        [Column("wnx_rtistr")]
        [Display(Name = "RTI Random Str")] 
        public virtual string RtiRandomStr { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'RtiRandomStr' instead.", true)]
            public virtual string _wnx_rtistr { get; set; }

        /// <summary>
        /// The bounds are given as strings and parsed as decimal. The lower bound has one digit
        /// fewer than the upper bound.
        /// </summary>
        [Column("wnx_spbpni")]
        [Display(Name = "SPBP NI TD")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpNiToDate { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'SpbpNiToDate' instead.", true)]
            public virtual decimal _wnx_spbpni { get; set; }

        [Column("wnx_spbpnp")]
        [Display(Name = "SPBP TDTP")] 
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDateThisPeriod { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'SpbpToDateThisPeriod' instead.", true)]
            public virtual decimal _wnx_spbpnp { get; set; }

        [Column("wnx_miscar")]
        [Display(Name = "SPBP NI Miscarriage")] 
        public virtual bool SpbpNiMiscarriage { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'SpbpNiMiscarriage' instead.", true)]
            public virtual bool _wnx_miscar { get; set; }

        /// <summary>
        /// The default and new-id helpers fill both audit dates, but CopyRecord never copies them.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")] 
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)] 
        public virtual DateTime RecordCreationDate { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'RecordCreationDate' instead.", true)]
            public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")] 
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)] 
        public virtual DateTime RecordLastModifiedDate { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
            public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")] 
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)] 
        public virtual short RecordStatus { get; set; }
            [NotMapped] 
            [Obsolete("Use property 'RecordStatus' instead.", true)]
            public virtual short _state { get; set; }
        /// <summary>
        /// This is not mapped, so it is derived from RecordStatus on every read. Values 1, 2 and 3
        /// map to Active, Deleted and Transaction. Anything else maps to UnknownType; for example,
        /// 0 on an instance built with the parameterless constructor reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
          get
          {
                short aCTIVE = 1;
                short dELETED = 2;
                short tRANSACTION = 3;
                if (RecordStatus == aCTIVE)
                {
                    return RecordStatusTypes.Active;
                }

                if (RecordStatus == dELETED)
                {
                    return RecordStatusTypes.Deleted;
                }

                if (RecordStatus == tRANSACTION)
                {
                    return RecordStatusTypes.Transaction;
                }

                return RecordStatusTypes.UnknownType;
          }
          // Only Active and Deleted change RecordStatus. Assigning any other enum value leaves the
          // stored number as it was, so setting Transaction on a record holding 1 still reads back
          // as Active.
          set
          {
              switch(value)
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
        /// These members name the properties that a copy request can copy. RecordId and the two
        /// dates are not listed, so a copy never transfers them.
        /// </summary>
        public enum Fields
        {
            EmployeeReference,
            PayrollGroupCode,
            RecordStatus,
            RtiRandomStr,
            SpbpNiMiscarriage,
            SpbpNiToDate,
            SpbpToDateThisPeriod
        }

        public class PayrollEmployeeExtraCopyRecordRequest
        {
            private PayrollEmployeeExtra ParentEntity {get; set;}
            private PayrollEmployeeExtra TemplateSalesAccount {get; set;}
            /// <summary>
            /// An empty included list means every field in Fields is eligible.
            /// </summary>
            private List<PayrollEmployeeExtra.Fields> IncludedFields { get; set; } = new List<PayrollEmployeeExtra.Fields>();
            private List<PayrollEmployeeExtra.Fields> ExcludedFields { get; set; } = new List<PayrollEmployeeExtra.Fields>();

            public PayrollEmployeeExtraCopyRecordRequest(PayrollEmployeeExtra entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument is appended after the params array, so the list always
            /// holds at least one field. Each call replaces the earlier list instead of adding to
            /// it: WithFields(EmployeeReference).WithFields(PayrollGroupCode) includes only
            /// PayrollGroupCode.
            /// </summary>
            public PayrollEmployeeExtra.PayrollEmployeeExtraCopyRecordRequest WithFields(PayrollEmployeeExtra.Fields field, params PayrollEmployeeExtra.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This replaces any earlier exclusions in the same way that WithFields replaces
            /// inclusions.
            /// </summary>
            public PayrollEmployeeExtra.PayrollEmployeeExtraCopyRecordRequest ExceptFields(PayrollEmployeeExtra.Fields field, params PayrollEmployeeExtra.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied only when it is not excluded and the included list is either
            /// empty or contains it, so exclusion wins over inclusion. For example,
            /// WithFields(PayrollGroupCode, RecordStatus).ExceptFields(RecordStatus) copies
            /// PayrollGroupCode alone. The target's RecordId and dates are left untouched.
            /// </summary>
            public void Into(PayrollEmployeeExtra template)
            {
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.RtiRandomStr) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.RtiRandomStr))) template.RtiRandomStr = ParentEntity.RtiRandomStr;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpNiMiscarriage) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpNiMiscarriage))) template.SpbpNiMiscarriage = ParentEntity.SpbpNiMiscarriage;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpNiToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpNiToDate))) template.SpbpNiToDate = ParentEntity.SpbpNiToDate;
                if (!ExcludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollEmployeeExtra.Fields.SpbpToDateThisPeriod))) template.SpbpToDateThisPeriod = ParentEntity.SpbpToDateThisPeriod;
            }

            /// <summary>
            /// With a context, the new instance comes from the context's
            /// GetNewPayrollEmployeeExtra(false, true). Without one, the parameterless constructor
            /// is used, so fields that are not copied stay null or zero and no id is assigned.
            /// </summary>
            public PayrollEmployeeExtra AsPayrollEmployeeExtra()
            {
                PayrollEmployeeExtra data;
                if (ParentEntity.ParentContext != null)
                    data = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmployeeExtra(false, true);
                else
                    data = new PayrollEmployeeExtra();
                    
                // Into runs after the instance is created, so copied values overwrite anything the
                // context factory set on those fields.
                Into(data);
                return data;
            }
        }
    }
}
