/*
 * Maps rows of the wdept table to a payroll department entity holding a code, a name, a
 * cost-centre code, creation and modification dates and a numeric status. An instance can be bound
 * to a CompanyDatabase and, on construction, given default values and a new record id. A nested
 * copy request copies a chosen subset of fields into another instance or into a freshly created
 * one. The related NominalCostCentre is looked up by CostCentreCode in the payroll-to-nominal
 * company and cached, and PreSave copies an assigned cost centre's code back into CostCentreCode.
 * RecordStatusType translates the stored short status into the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("wdept")]
    [System.Diagnostics.DebuggerDisplay("PayrollDepartment [PayrollDepartmentCode={PayrollDepartmentCode}, Name={Name}]")]
    public class PayrollDepartment : CoreModelClass
    {
        public override string GetTableName()
        {
            return "wdept";
        }

        public static string GetDatabaseTableName()
        {
            return "wdept";
        }

        // persistent column(s)
        [Column("wa_dept")]
        [Display(Name = "Dept Code")]
        public virtual string PayrollDepartmentCode { get; set; }

        /// <summary>
        /// Because the Obsolete error flag is true, any use of this raw column-named alias fails to
        /// compile, and NotMapped keeps it out of the table mapping; the same holds for every
        /// underscore-prefixed alias below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PayrollDepartmentCode' instead.", true)]
        public virtual string _wa_dept { get; set; }
        
        [Column("wa_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Name' instead.", true)]
        public virtual string _wa_name { get; set; }
        
        [Column("wa_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _wa_cntr { get; set; }
        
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
        
        // persistent ctor(s)
        public PayrollDepartment()
        {
        }

        /// <summary>
        /// ParentContext is stored before anything else because the NominalCostCentre getter and
        /// setter and AsPayrollDepartment read it; defaults are applied before the new id is
        /// assigned.
        /// </summary>
        public PayrollDepartment(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            ParentContext       = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Text columns start as empty strings rather than null, both dates come from Now(), and
        /// the status starts as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            PayrollDepartmentCode       = "";   
            Name                        = "";   
            CostCentreCode              = "";   
            RecordCreationDate          = Now();
            RecordLastModifiedDate      = Now();
            RecordStatus                = (Int16)Core.RecordStatusTypes.Active;
        }

        internal override void PreSave(CoreContext context)
        {
            // The code is copied only when the navigation property was read or assigned and holds
            // a cost centre. Assigning null marks it as fetched but leaves CostCentreCode
            // unchanged, so a null assignment never clears the stored code.
            if (__FetchedNominalCostCentre && __NominalCostCentre != null)
            {
                // Set property to cater for Collection With Opera Deletion-Insert-Update problem.
                // Note: It seems OK to set the back-field underlying the property instead, but this has been left for now.
                if (__NominalCostCentre != null)
                    CostCentreCode = __NominalCostCentre.CostCentreCode;
            }
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public PayrollDepartmentCopyRecordRequest CopyRecord()
        {
            return new PayrollDepartmentCopyRecordRequest(this); 
        }

        /// <summary>
        /// Only these four fields can be copied, so a copy never takes the source's dates or
        /// RecordId.
        /// </summary>
        public enum Fields
        {
            CostCentreCode,
            Name,
            PayrollDepartmentCode,
            RecordStatus,
        }

        public class PayrollDepartmentCopyRecordRequest
        {
            private PayrollDepartment                   ParentEntity { get; set; }
            private PayrollDepartment                   TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields list means every field is included; ExcludedFields starts
            /// empty, so nothing is excluded.
            /// </summary>
            private List<PayrollDepartment.Fields>      IncludedFields { get; set; } = new List<PayrollDepartment.Fields>();
            private List<PayrollDepartment.Fields>      ExcludedFields { get; set; } = new List<PayrollDepartment.Fields>();

            public PayrollDepartmentCopyRecordRequest(PayrollDepartment entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// This replaces any earlier list instead of appending to it. WithFields(Name,
            /// RecordStatus) yields [RecordStatus, Name], and calling WithFields again discards
            /// that list.
            /// </summary>
            public PayrollDepartment.PayrollDepartmentCopyRecordRequest WithFields(PayrollDepartment.Fields field, params PayrollDepartment.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the previous exclusion list.
            /// </summary>
            public PayrollDepartment.PayrollDepartmentCopyRecordRequest ExceptFields(PayrollDepartment.Fields field, params PayrollDepartment.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(PayrollDepartment template)
            {

                    // Exclusion takes precedence over inclusion.
                    // WithFields(Name).ExceptFields(Name) copies nothing. ExceptFields(Name) on
                    // its own copies CostCentreCode, PayrollDepartmentCode and RecordStatus.
                    if (!ExcludedFields.Contains(PayrollDepartment.Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDepartment.Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                    if (!ExcludedFields.Contains(PayrollDepartment.Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDepartment.Fields.Name))) template.Name = ParentEntity.Name;
                    if (!ExcludedFields.Contains(PayrollDepartment.Fields.PayrollDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDepartment.Fields.PayrollDepartmentCode))) template.PayrollDepartmentCode = ParentEntity.PayrollDepartmentCode;
                    if (!ExcludedFields.Contains(PayrollDepartment.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollDepartment.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// When the source is bound to a context, the target comes from that context's
            /// GetNewPayrollDepartment(false, true). Otherwise the parameterless constructor is
            /// used, which sets no defaults and no record id. The selected fields are then copied
            /// in.
            /// </summary>
            public PayrollDepartment AsPayrollDepartment()
            {
                    PayrollDepartment result;

                    if (ParentEntity.ParentContext != null)
                        result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollDepartment(false, true);
                    else
                        result = new PayrollDepartment();

                    Into(result);
                    return result;
            }
        }

        #region Referenced Entity Properties (Not Dependent)

        /// <summary>
        /// Holds the cost centre that was looked up or assigned.
        /// </summary>
        private NominalCostCentre __NominalCostCentre = null;
        /// <summary>
        /// Separates "looked up and not found" from "never looked up", so a missing cost centre is
        /// not queried again on each read.
        /// </summary>
        private Boolean __FetchedNominalCostCentre = false;

        [NotMapped]
        [Display(Name = "Cost Centre")]
        public virtual NominalCostCentre NominalCostCentre
        {
            get
            {
                // The lookup runs at most once, and only when a context with a
                // PayrollToNominalCompany exists. Without a context the getter returns null and
                // leaves the flag unset, so a later read on a bound instance can still perform the
                // lookup. The result is matched on the current CostCentreCode, and later changes
                // to that code do not refresh the cached value.
                if (__FetchedNominalCostCentre == false && ParentContext != null && ((CompanyDatabase)ParentContext).PayrollToNominalCompany != null && __NominalCostCentre == null)
                {
                    var context = (CompanyDatabase)ParentContext;
                    if (context == null) throw new Exception("Unable to obtain parent context");
                    __NominalCostCentre = context.PayrollToNominalCompany.NominalCostCentres.FirstOrDefault(p => p.CostCentreCode == CostCentreCode);
                    __FetchedNominalCostCentre = true;
                }
                return __NominalCostCentre;
            }
            set
            {
                // The navigation property is NotMapped, so assigning it changes no tracked column.
                // Marking an Unchanged entity as Modified ensures a save still processes it, and
                // PreSave then writes the new code.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                // Setting the flag stops the getter from replacing the assigned value with a
                // lookup.
                __FetchedNominalCostCentre = true;

                __NominalCostCentre = value;
            }
        }

        #endregion

        #region Child Collection Properties (Dependant)

        [Display(Name = "Collection of Job Details")]
        public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }

        #endregion

        #region Computed (Virtual) Property Methods

        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These are constants so each comparison below is made against a fixed short
                // value.
                const short cActive = (Int16)RecordStatusTypes.Active;
                const short cDeleted = (Int16)RecordStatusTypes.Deleted;
                const short cTransaction = (Int16)RecordStatusTypes.Transaction;

                // Any stored value other than Active, Deleted or Transaction is reported as
                // UnknownType.
                if (RecordStatus == cActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == cDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == cTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (Int16)RecordStatusTypes.Active;
                        break;

                    case RecordStatusTypes.Deleted:
                        RecordStatus = (Int16)RecordStatusTypes.Deleted;
                        break;
                }
            }
        }

        #endregion
    }
}
