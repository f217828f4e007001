/*
 * Maps one row of the wp32ea table to a typed entity and gives it a way to copy its values into
 * another record. Each mapped property carries a column name, a display name and, where used,
 * range or required checks, and each has an obsolete shim named after the raw column that any code
 * using it fails to compile against. The constructor takes a parent context, then optionally fills
 * defaults and a new record id. CopyRecord returns a request object that reads this record's
 * values only when Into or AsPayrollEmpAllowance runs. Fields is the set of properties that
 * request can copy.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{            
    /// <summary>
    /// The table name in this attribute must match the string returned by both name methods below,
    /// because mapping reads the attribute while callers read the methods.
    /// </summary>
    [Table("wp32ea")]
    public class PayrollEmpAllowance : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, overriding the base class so code holding only a base
        /// reference still gets wp32ea.
        /// </summary>
        public override string GetTableName()
        {
            return "wp32ea";
        }
        /// <summary>
        /// Static form of the same name, for callers that need the table before any instance
        /// exists.
        /// </summary>
        public static String GetDatabaseTableName() 
        { 
            return  "wp32ea";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollEmpAllowance"/> class.
        /// </summary>
        public PayrollEmpAllowance()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollEmpAllowance"/> class.
        /// </summary>
        /// <param name="parentContext">Context of the parent database</param>
        /// <param name="setDefaultValues">Sets any default values defined in the Data Dictionary</param>
        /// <param name="setRecordNewId">Sets the Id to a new value</param>
        public PayrollEmpAllowance(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is kept on the entity so that a later AsPayrollEmpAllowance can ask this
            // same database for a new record instead of building a bare one.
            this.ParentContext = parentContext;

            // Defaults are applied before the id is set; neither step reads the other's result, so
            // the flags can be combined freely.
            if (setDefaultValues) 
                SetDefaultValues();
            if (setRecordNewId) 
                SetNewRecordId();
        }

        /// <summary>
        /// Resets fields to their default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Text fields start as empty strings rather than null. The allowance amounts are not
            // touched and keep the decimal default of 0. CreationDate and AmendmentDate also stay
            // unset, so they remain null.
            this.TaxYear = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.Memo = "";
            // Both record dates take the base class's Now(), which satisfies the required checks
            // on these two properties.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the value that RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// RecordId comes from the base class's NewId(). No copy path writes RecordId, so copies
        /// never share an id through CopyRecord.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
    
    	/// <summary>
		/// Gets the request object to copy specific fields or properties from this object to another
        /// </summary>        
        public PayrollEmpAllowanceCopyRecordRequest CopyRecord()
        {
            // Each call builds a fresh request whose include and exclude lists start empty.
            // Calling Into with no filters set therefore copies every member of Fields.
            return new PayrollEmpAllowanceCopyRecordRequest(this);
        }



        #region Properties

        /// <summary>
        /// Tax Year
        /// - Size: 4
        /// </summary>
        [Column("wpe_year")]
        [Display(Name = "Tax Year")]
        public virtual string TaxYear { get; set; }

        /// <summary>
        /// NotMapped keeps these shims out of the table mapping, and Obsolete with error set to
        /// true makes any use of them fail to compile. The same pattern repeats for every property
        /// below.
        /// </summary>
        [NotMapped, Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _wpe_year { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 1
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt1")]
        [Display(Name = "Emp. Allow. Mth 1")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth1 { get; set; }

        /// <summary>
        /// The Range check on the property above runs only when the object is validated. Assigning
        /// 1e15, for example, succeeds at once and is only rejected later by validation. The same
        /// holds for the other eleven monthly amounts.
        /// </summary>
        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth1' instead.", true)]
        public virtual decimal _wpe_eamt1 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 2
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt2")]
        [Display(Name = "Emp. Allow. Mth 2")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth2 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth2' instead.", true)]
        public virtual decimal _wpe_eamt2 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 3
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt3")]
        [Display(Name = "Emp. Allow. Mth 3")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth3 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth3' instead.", true)]
        public virtual decimal _wpe_eamt3 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 4
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt4")]
        [Display(Name = "Emp. Allow. Mth 4")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth4 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth4' instead.", true)]
        public virtual decimal _wpe_eamt4 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 5
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt5")]
        [Display(Name = "Emp. Allow. Mth 5")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth5 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth5' instead.", true)]
        public virtual decimal _wpe_eamt5 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 6
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt6")]
        [Display(Name = "Emp. Allow. Mth 6")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth6 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth6' instead.", true)]
        public virtual decimal _wpe_eamt6 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 7
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt7")]
        [Display(Name = "Emp. Allow. Mth 7")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth7 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth7' instead.", true)]
        public virtual decimal _wpe_eamt7 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 8
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt8")]
        [Display(Name = "Emp. Allow. Mth 8")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth8 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth8' instead.", true)]
        public virtual decimal _wpe_eamt8 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 9
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt9")]
        [Display(Name = "Emp. Allow. Mth 9")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth9 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth9' instead.", true)]
        public virtual decimal _wpe_eamt9 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 10
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt10")]
        [Display(Name = "Emp. Allow. Mth 10")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth10 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth10' instead.", true)]
        public virtual decimal _wpe_eamt10 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 11
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt11")]
        [Display(Name = "Emp. Allow. Mth 11")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth11 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth11' instead.", true)]
        public virtual decimal _wpe_eamt11 { get; set; }


        /// <summary>
        /// Emp. Allow. Mth 12
        /// - Size: 14
        /// </summary>
        [Column("wpe_eamt12")]
        [Display(Name = "Emp. Allow. Mth 12")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmpAllowanceMonth12 { get; set; }

        [NotMapped, Obsolete("Use property 'EmpAllowanceMonth12' instead.", true)]
        public virtual decimal _wpe_eamt12 { get; set; }


        /// <summary>
        /// Creation Date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// CreationDate is nullable, and neither SetDefaultValues nor the constructors set it, so a
        /// new record carries null here until a caller or a copy fills it.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// Creation Time
        /// - Size: 6
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// CreationTime is a string of size 6 and is set to an empty string by SetDefaultValues,
        /// not derived from CreationDate.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }


        /// <summary>
        /// Creation User
        /// - Size: 15
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual string CreationUser { get; set; }

        [NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }


        /// <summary>
        /// Amendment Date
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        /// <summary>
        /// Amendment Time
        /// - Size: 6
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }


        /// <summary>
        /// Amendment User
        /// - Size: 15
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual string AmendmentUser { get; set; }

        [NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }


        /// <summary>
        /// Memo
        /// - Size: 50
        /// </summary>
        [Column("wpe_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wpe_memo { get; set; }


        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate is a non-nullable DateTime. After the parameterless constructor it
        /// holds DateTime.MinValue until SetDefaultValues or a caller sets it, and the required
        /// check is what catches a missing value.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Date modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// The same rule applies to RecordLastModifiedDate. Neither record date is a member of
        /// Fields, so CopyRecord never transfers them.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus is the stored small integer. RecordStatusType below is only a typed view
        /// over it and is not stored itself.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Marked NotMapped so it never becomes a column. Computed lets queries use the getter's
        /// logic, since it is expressed purely in terms of RecordStatus.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These constants fix the meaning of the stored state values. Changing one alters
                // how existing rows are read.
                const short ACTIVE = 1;
                const short DELETED = 2;
                const short TRANSACTION = 3;

                // Any value other than 1, 2 or 3 reads back as UnknownType. A record built with
                // the parameterless constructor holds 0 and so reports UnknownType until defaults
                // are applied.
                if (this.RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // The setter writes only for Active and Deleted. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so it can still read back as Active or Deleted
            // afterwards.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes 1, the same value the getter reads back as Active.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Writes 2, the same value the getter reads back as Deleted.
                        this.RecordStatus = 2;
                        break;
                    // All other enum values fall through here without changing the stored status.
                    default:
                        break;
                }
            }
        }
        #endregion Properties
		
		#region Copy Record class

        /// <summary>
        /// This class represents the request to copy some or all the properties from this object to another.
        /// </summary>
        public class PayrollEmpAllowanceCopyRecordRequest
        {
            /// <summary>
            /// The source record (this object)
            /// </summary>
            private PayrollEmpAllowance ParentEntity { get; set; }

            private PayrollEmpAllowance TemplateSalesAccount { get; set; }

            /// <summary>
            /// A list of fields to be included in the copy operation
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A list of fields to be excluded in the copy operation
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructor for the request object to copy specific fields or properties from this object to another
            /// </summary> 
            public PayrollEmpAllowanceCopyRecordRequest(PayrollEmpAllowance entity)
            {
                // Only the reference is stored. Values are read when Into runs, so any change made
                // to the source between CopyRecord and Into is included in the copy.
                ParentEntity = entity;
            }

            /// <summary>
            /// Combine with 'Copy' to copy only the specified fields or properties from this object
            /// </summary>
            public PayrollEmpAllowanceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the include list instead of adding to it.
                // WithFields(Memo).WithFields(TaxYear) therefore copies only TaxYear. The required
                // first argument means the list is never empty after a call.
                IncludedFields = fields.ToList();

                // The single argument is appended after the params array. A repeated field does no
                // harm, because Into only tests membership.
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Combine with 'Copy' to copy all but the specified fields or properties from this object
            /// </summary>
            public PayrollEmpAllowanceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call also replaces the exclude list, so only the most recent ExceptFields
                // call takes effect.
                ExcludedFields = fields.ToList();

                // Appended last, like the include list. The order of the list has no effect on the
                // copy.
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Performs a copy of fields or properties into the specified target template
            /// </summary>
            public void Into(PayrollEmpAllowance template)
            {
                // Each field is copied when it is not excluded and the include list is either
                // empty or contains it, so exclusion always wins. For example, WithFields(Memo,
                // TaxYear).ExceptFields(Memo) copies only TaxYear.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                {
                    // A plain assignment. A field the filters skip keeps whatever value the target
                    // already holds.
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                }
                

                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                {
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                }
                

                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                {
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                }
                

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                {
                    template.CreationDate = ParentEntity.CreationDate;
                }
                

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                {
                    template.CreationTime = ParentEntity.CreationTime;
                }
                

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                {
                    template.CreationUser = ParentEntity.CreationUser;
                }
                

                // The checks follow the order of the Fields enum, not the order of the properties.
                // The order makes no difference, because each assignment is independent of the
                // others.
                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth1)))
                {
                    template.EmpAllowanceMonth1 = ParentEntity.EmpAllowanceMonth1;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth10)))
                {
                    template.EmpAllowanceMonth10 = ParentEntity.EmpAllowanceMonth10;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth11)))
                {
                    template.EmpAllowanceMonth11 = ParentEntity.EmpAllowanceMonth11;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth12)))
                {
                    template.EmpAllowanceMonth12 = ParentEntity.EmpAllowanceMonth12;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth2)))
                {
                    template.EmpAllowanceMonth2 = ParentEntity.EmpAllowanceMonth2;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth3)))
                {
                    template.EmpAllowanceMonth3 = ParentEntity.EmpAllowanceMonth3;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth4)))
                {
                    template.EmpAllowanceMonth4 = ParentEntity.EmpAllowanceMonth4;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth5)))
                {
                    template.EmpAllowanceMonth5 = ParentEntity.EmpAllowanceMonth5;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth6)))
                {
                    template.EmpAllowanceMonth6 = ParentEntity.EmpAllowanceMonth6;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth7)))
                {
                    template.EmpAllowanceMonth7 = ParentEntity.EmpAllowanceMonth7;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth8)))
                {
                    template.EmpAllowanceMonth8 = ParentEntity.EmpAllowanceMonth8;
                }
                

                if (!ExcludedFields.Contains(Fields.EmpAllowanceMonth9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllowanceMonth9)))
                {
                    template.EmpAllowanceMonth9 = ParentEntity.EmpAllowanceMonth9;
                }
                

                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                {
                    template.Memo = ParentEntity.Memo;
                }
                

                // RecordStatus is copied as the raw number, so a status of 3 carries over even
                // though the RecordStatusType setter cannot produce it.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                {
                    template.RecordStatus = ParentEntity.RecordStatus;
                }
                

                // RecordId, both record dates and ParentContext have no Fields member, so the
                // target keeps its own values for these.
                if (!ExcludedFields.Contains(Fields.TaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYear)))
                {
                    template.TaxYear = ParentEntity.TaxYear;
                }
                

            }

            /// <summary>
            /// Performs a copy of fields or properties to a new instance of PayrollEmpAllowance
            /// </summary>
            public PayrollEmpAllowance AsPayrollEmpAllowance()
            {
                PayrollEmpAllowance payrollEmpAllowance;

                // When a context is present, the copy is created through that database so it
                // belongs to the same context.
                if (ParentEntity.ParentContext != null)
                {
                    // The cast throws InvalidCastException if the stored context is not a
                    // CompanyDatabase. The arguments false and true are passed in the same order
                    // as the constructor's default and new-id flags.
                    payrollEmpAllowance = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmpAllowance(false, true);
                }
                else
                {
                    // With no context, the parameterless constructor gives a record with no
                    // context, no id, no defaults and status 0.
                    payrollEmpAllowance = new PayrollEmpAllowance();
                }

                // Into applies the current include and exclude lists, so filters must be set
                // before this call. Fields outside the filter keep the values the new record was
                // created with.
                Into(payrollEmpAllowance);

                return payrollEmpAllowance;
            }
        }


        /// <summary>
        /// Different options for copy operations performed with 'CopyRecord'
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The numeric values follow declaration order. Inserting a member shifts the values of
            /// every later one, which matters wherever these values are stored or compared as
            /// numbers.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            /// <summary>
            /// The monthly members are in text order, so Month10 to Month12 come before Month2.
            /// Their numeric values do not match their month numbers.
            /// </summary>
            EmpAllowanceMonth1,
            EmpAllowanceMonth10,
            EmpAllowanceMonth11,
            EmpAllowanceMonth12,
            EmpAllowanceMonth2,
            EmpAllowanceMonth3,
            EmpAllowanceMonth4,
            EmpAllowanceMonth5,
            EmpAllowanceMonth6,
            EmpAllowanceMonth7,
            EmpAllowanceMonth8,
            EmpAllowanceMonth9,
            /// <summary>
            /// Memo, RecordStatus and TaxYear end the list. Each member here needs a matching block
            /// in Into, or requesting it copies nothing.
            /// </summary>
            Memo,
            RecordStatus,
            TaxYear
        }



        #endregion
    }
}
