/*
 * Maps one row of the "wprof" table to an object, with validation attributes on each persisted
 * column. A new instance can be built from a CompanyDatabase context, optionally filled with
 * defaults and given a fresh record id. Computed properties translate the stored RecordStatus
 * number and PayMethod letter into enum values and display text, in both directions where a setter
 * exists. CopyRecord starts a request object that copies selected fields from this profile into
 * another profile, or into a newly created one. The Fields enum names every column that request
 * can copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

#pragma warning disable CS0612
#pragma warning disable CS0618

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute and the GetTableName overrides below all name "wprof", so a change to
    /// the table name has to be made in all three places.
    /// </summary>
    [Table("wprof")]
    [DebuggerDisplay("PayrollProfile [ProfileNumber={ProfileNumber}, Description={Description}]")]
    public class PayrollProfile : CoreModelClass
    {
    
        /// <summary>
        /// Instance form of the table name, overriding the base class so code holding only a
        /// CoreModelClass can find the table.
        /// </summary>
        public override string GetTableName() { return "wprof"; }

	
        /// <summary>
        /// Static copy of the same name, for callers that have no instance yet.
        /// </summary>
        public static string GetDatabaseTableName() { return "wprof"; }

	
        /// <summary>
        /// Leaves every property at its CLR default: strings null, numbers zero, flags false,
        /// LastModified null and no record id. AsPayrollProfile uses this constructor when the
        /// source has no context.
        /// </summary>
        public PayrollProfile() { }

        
        /// <summary>
        /// Either step can be skipped, so a caller that plans to fill every field from stored data
        /// can avoid both the defaults and a new id.
        /// </summary>
        public PayrollProfile(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // The context is assigned before the optional steps, so it is already set when
            // SetDefaultValues and SetNewRecordId run.
            this.ParentContext = parentContext;

            // When false, the strings stay null rather than empty, and RecordStatus stays 0, which
            // RecordStatusType reads as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // When false, RecordId is left as it is, for example when an existing id will be
            // loaded or assigned later.
            if (setRecordNewId)
                this.SetNewRecordId();
        }
        

        /// <summary>
        /// Only the string columns, the two record dates and RecordStatus are set. Numeric and
        /// boolean columns keep whatever they held, which is 0 or false on a fresh instance.
        /// LastModified is not touched, so it stays null on a new object.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Description = "";
            this.PayMethod = "";
            this.PaymentsDeductions = "";
            this.NominalLedgerBankAccountCode = "";
            this.CashbookType = "";
            this.ListOfPayIds = "";
            this.ListOfDedIds = "";
            this.SspQdsProfileCode = "";
            // Both dates come from the base class's Now() and are read by two separate calls, so
            // the two values need not be identical.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 is the code that RecordStatusType maps to Active, so a defaulted profile counts as
            // active.
            this.RecordStatus = 1;
        }
    

        /// <summary>
        /// Overwrites any existing RecordId with the value from the base class's NewId(). Calling
        /// it on a loaded record gives that object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }
    

        /// <summary>
        /// Returns a request bound to this profile as the source; nothing is copied until Into or
        /// AsPayrollProfile is called on it.
        /// </summary>
        public PayrollProfile.PayrollProfileCopyRecordRequest CopyRecord()
        {
            return new PayrollProfile.PayrollProfileCopyRecordRequest(this);
        }
    

        /// <summary>
        /// Range checks ProfileNumber between -99 and 999 inclusive, and OperaRequired marks it as
        /// a mandatory numeric field.
        /// </summary>
        [Column("wf_number")]
        [Display(Name = "Profile Number")]
        [OperaRequired(ErrorMessage = "Profile Number must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProfileNumber { get; set; }
        
        /// <summary>
        /// Each underscore property is an alias kept under the raw column name. Obsolete with error
        /// set to true makes any use of it fail to compile, and NotMapped keeps it out of the table
        /// mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ProfileNumber' instead.", true)]
        public virtual decimal _wf_number { get; set; }
            

        [Column("wf_comp")]
        [Display(Name = "COMP Flag")]
        public virtual bool CompFlag { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CompFlag' instead.", true)]
        public virtual bool _wf_comp { get; set; }
            

        /// <summary>
        /// Range allows only 0 to 9, so a value such as 10 fails validation.
        /// </summary>
        [Column("wf_sspdays")]
        [Display(Name = "SSP Days")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspDays { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'SspDays' instead.", true)]
        public virtual decimal _wf_sspdays { get; set; }
            

        /// <summary>
        /// Range allows -9999 to 99999, so negative values are valid here.
        /// </summary>
        [Column("wf_holent")]
        [Display(Name = "Ann.Holiday")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AnnHoliday { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'AnnHoliday' instead.", true)]
        public virtual decimal _wf_holent { get; set; }
            

        /// <summary>
        /// Nullable, and set by neither SetDefaultValues nor the constructors, so it stays null
        /// until a caller or a copy assigns it.
        /// </summary>
        [Column("wf_moddate")]
        [Display(Name = "Last Modified")]
        public virtual DateTime? LastModified { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'LastModified' instead.", true)]
        public virtual DateTime? _wf_moddate { get; set; }
            

        /// <summary>
        /// OperaRequired marks Description as mandatory text. SetDefaultValues sets it to "", so
        /// whether a defaulted profile passes depends on how OperaRequired treats empty text.
        /// </summary>
        [Column("wf_descrip")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _wf_descrip { get; set; }
            

        /// <summary>
        /// Holds a single-letter code; PayMethodEnum and PayMethodDisplayText are both derived from
        /// it.
        /// </summary>
        [Column("wf_paymth")]
        [Display(Name = "Pay Method")]
        [OperaRequired(ErrorMessage = "Pay Method must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PayMethod { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PayMethod' instead.", true)]
        public virtual string _wf_paymth { get; set; }
            

        [Column("wf_dir")]
        [Display(Name = "Dirs.Flag")]
        public virtual bool DirsFlag { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'DirsFlag' instead.", true)]
        public virtual bool _wf_dir { get; set; }
            

        [Column("wf_car")]
        [Display(Name = "CCar.Flag")]
        public virtual bool CcarFlag { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CcarFlag' instead.", true)]
        public virtual bool _wf_car { get; set; }
            

        /// <summary>
        /// Free-text column with no Range or OperaRequired check; defaults to "".
        /// </summary>
        [Column("wf_payded")]
        [Display(Name = "Payments /Deductions")]
        public virtual string PaymentsDeductions { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'PaymentsDeductions' instead.", true)]
        public virtual string _wf_payded { get; set; }
            

        [Column("wf_trf2cb")]
        [Display(Name = "Cashbook Transfer")]
        public virtual bool CashbookTransfer { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CashbookTransfer' instead.", true)]
        public virtual bool _wf_trf2cb { get; set; }
            

        [Column("wf_nlcd")]
        [Display(Name = "NL Bank Account")]
        public virtual string NominalLedgerBankAccountCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerBankAccountCode' instead.", true)]
        public virtual string _wf_nlcd { get; set; }
            

        [Column("wf_cbtype")]
        [Display(Name = "Cashbook Type")]
        public virtual string CashbookType { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CashbookType' instead.", true)]
        public virtual string _wf_cbtype { get; set; }
            

        /// <summary>
        /// Stored as one string rather than a related collection; ListOfDedIds below is handled the
        /// same way.
        /// </summary>
        [Column("wf_pay")]
        [Display(Name = "List of Pay Ids")]
        public virtual string ListOfPayIds { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ListOfPayIds' instead.", true)]
        public virtual string _wf_pay { get; set; }
            

        [Column("wf_ded")]
        [Display(Name = "List of Ded Ids")]
        public virtual string ListOfDedIds { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'ListOfDedIds' instead.", true)]
        public virtual string _wf_ded { get; set; }
            

        /// <summary>
        /// Defaults to "" and has no length or required check in this class.
        /// </summary>
        [Column("wf_qdcode")]
        [Display(Name = "SSP QDs Profile Code")]
        public virtual string SspQdsProfileCode { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'SspQdsProfileCode' instead.", true)]
        public virtual string _wf_qdcode { get; set; }
            

        [Column("wf_trdisp")]
        [Display(Name = "Emp. profile on trade dispute")]
        public virtual bool EmpProfileOnTradeDispute { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'EmpProfileOnTradeDispute' instead.", true)]
        public virtual bool _wf_trdisp { get; set; }
            

        [Column("wf_keepnpr")]
        [Display(Name = "Keep Ee Nominal Project")]
        public virtual bool KeepEmployeeNominalProject { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'KeepEmployeeNominalProject' instead.", true)]
        public virtual bool _wf_keepnpr { get; set; }
            

        [Column("wf_keepnjb")]
        [Display(Name = "Keep Ee Nominal Department")]
        public virtual bool KeepEmployeeNominalDepartment { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'KeepEmployeeNominalDepartment' instead.", true)]
        public virtual bool _wf_keepnjb { get; set; }
            

        [Column("wf_cptocr")]
        [Display(Name = "COMP to COSR NI")]
        public virtual bool CompToCosrNi { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'CompToCosrNi' instead.", true)]
        public virtual bool _wf_cptocr { get; set; }
            

        /// <summary>
        /// Like SspDays, limited to 0 to 9 inclusive.
        /// </summary>
        [Column("wf_holpayd")]
        [Display(Name = "Hol. Avg. Days")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HolAverageDays { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'HolAverageDays' instead.", true)]
        public virtual decimal _wf_holpayd { get; set; }
            

        /// <summary>
        /// Mandatory date, set from Now() in SetDefaultValues. Fields has no member for it, so
        /// CopyRecord never copies it.
        /// </summary>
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
            

        /// <summary>
        /// Numeric status: 1 is Active, 2 is Deleted and 3 is Transaction, as read by
        /// RecordStatusType. Any other value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
            

        /// <summary>
        /// Navigation collection of employees linked to this profile. It is not initialised here,
        /// so it is null until the mapping layer or a caller sets it.
        /// </summary>
        [Display(Name = "Collection of Employees")]
        public virtual ICollection< PayrollEmployee > PayrollEmployees { get; set; }


        [Display(Name = "Collection of EE Main Archives")]
        public virtual ICollection< PayrollEeMainArchive > PayrollEeMainArchives { get; set; }





        /// <summary>
        /// Not mapped, so it only translates RecordStatus and is never stored as a column of its
        /// own.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short _Active = 1;
                short _Deleted = 2;
                short _Transaction = 3;
                // The codes are compared exactly; for example, RecordStatus 0 on an object built
                // with no defaults gives UnknownType.
                if (this.RecordStatus == _Active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == _Deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) write a value. Assigning Transaction or UnknownType
            // has no case in the switch and leaves RecordStatus unchanged.
            set
            {
                switch(value)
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
    
        /// <summary>
        /// Not mapped; it reads and writes PayMethod, so both always describe the same value.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Pay Method")]
        public PayrollProfilePayMethodEnums PayMethodEnum
        {
            get
            {
                // The comparison is exact and case-sensitive: "a", "" or null all give Unknown.
                if (this.PayMethod == "A")
                    return PayrollProfilePayMethodEnums.Autopay;
                else if (this.PayMethod == "B")
                    return PayrollProfilePayMethodEnums.BACS;
                else if (this.PayMethod == "C")
                    return PayrollProfilePayMethodEnums.Cash;
                else if (this.PayMethod == "G")
                    return PayrollProfilePayMethodEnums.Giro;
                else if (this.PayMethod == "O")
                    return PayrollProfilePayMethodEnums.BOBS;
                else if (this.PayMethod == "Q")
                    return PayrollProfilePayMethodEnums.Cheque;
                else if (this.PayMethod == "E")
                    return PayrollProfilePayMethodEnums.ECB;
                else
                    return PayrollProfilePayMethodEnums.Unknown;
            }
            set 
            {
                // Each known enum value writes its single letter, for example Cheque writes "Q"
                // and BOBS writes "O". Unknown has no case, so assigning it leaves PayMethod
                // unchanged.
                switch(value)
                {
                    case PayrollProfilePayMethodEnums.Autopay:
                        this.PayMethod = "A";
                        break;
                    case PayrollProfilePayMethodEnums.BACS:
                        this.PayMethod = "B";
                        break;
                    case PayrollProfilePayMethodEnums.Cash:
                        this.PayMethod = "C";
                        break;
                    case PayrollProfilePayMethodEnums.Giro:
                        this.PayMethod = "G";
                        break;
                    case PayrollProfilePayMethodEnums.BOBS:
                        this.PayMethod = "O";
                        break;
                    case PayrollProfilePayMethodEnums.Cheque:
                        this.PayMethod = "Q";
                        break;
                    case PayrollProfilePayMethodEnums.ECB:
                        this.PayMethod = "E";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label derived from PayMethod, using the same letter table as PayMethodEnum.
        /// </summary>
        [Computed]
        [Display(Name = "Pay Method")]
        public virtual string PayMethodDisplayText
        {
            get
            {
                // The labels follow the enum names except for "E", which shows "ECashbook" while
                // the enum value is ECB. An unrecognised code shows an empty string.
                if (this.PayMethod == "A")
                    return "Autopay";
                else if (this.PayMethod == "B")
                    return "BACS";
                else if (this.PayMethod == "C")
                    return "Cash";
                else if (this.PayMethod == "G")
                    return "Giro";
                else if (this.PayMethod == "O")
                    return "BOBS";
                else if (this.PayMethod == "Q")
                    return "Cheque";
                else if (this.PayMethod == "E")
                    return "ECashbook";
                else
                    return "";
            }
        }




        #region Copy Record Functionality

        /// <summary>
        /// Holds the source profile and two field lists that decide which columns Into copies. Each
        /// WithFields or ExceptFields call returns the same request, so calls can be chained before
        /// Into or AsPayrollProfile.
        /// </summary>
        public class PayrollProfileCopyRecordRequest
        {
            private PayrollProfile ParentEntity { get; set; }
            private PayrollProfile TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible. The exclude list is checked
            /// first and always removes a field, whatever the include list holds.
            /// </summary>
            private List< Fields > IncludedFields { get; set; } = new List<Fields>();
            private List< Fields > ExcludedFields { get; set; } = new List< Fields >();

            public PayrollProfileCopyRecordRequest(PayrollProfile entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The first argument is required, so the include list is never emptied by this call.
            /// Calling it again replaces the earlier list instead of adding to it.
            /// </summary>
            public PayrollProfile.PayrollProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Builds the list from the params array, then appends the required field. Order
                // does not matter because Into only tests membership.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same shape as WithFields. A second call replaces the earlier exclusions instead of
            /// merging with them.
            /// </summary>
            public PayrollProfile.PayrollProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Assigns each eligible property of the source onto the given profile, which must not
            /// be null. Properties that are not copied keep the target's own values. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the two collections have no Fields
            /// member and are never copied.
            /// </summary>
            public void Into(PayrollProfile template)
            {
                // Every block below applies the same test. For example, with
                // WithFields(AnnHoliday, SspDays) and ExceptFields(SspDays), only AnnHoliday is
                // copied, because exclusion wins. With no lists set, every field is copied.
                if (!this.ExcludedFields.Contains(Fields.AnnHoliday) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AnnHoliday)))
                    template.AnnHoliday = this.ParentEntity.AnnHoliday;

                if (!this.ExcludedFields.Contains(Fields.CashbookTransfer) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookTransfer)))
                    template.CashbookTransfer = this.ParentEntity.CashbookTransfer;

                if (!this.ExcludedFields.Contains(Fields.CashbookType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CashbookType)))
                    template.CashbookType = this.ParentEntity.CashbookType;

                if (!this.ExcludedFields.Contains(Fields.CcarFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CcarFlag)))
                    template.CcarFlag = this.ParentEntity.CcarFlag;

                if (!this.ExcludedFields.Contains(Fields.CompFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompFlag)))
                    template.CompFlag = this.ParentEntity.CompFlag;

                if (!this.ExcludedFields.Contains(Fields.CompToCosrNi) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompToCosrNi)))
                    template.CompToCosrNi = this.ParentEntity.CompToCosrNi;

                if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description)))
                    template.Description = this.ParentEntity.Description;

                if (!this.ExcludedFields.Contains(Fields.DirsFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DirsFlag)))
                    template.DirsFlag = this.ParentEntity.DirsFlag;

                if (!this.ExcludedFields.Contains(Fields.EmpProfileOnTradeDispute) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmpProfileOnTradeDispute)))
                    template.EmpProfileOnTradeDispute = this.ParentEntity.EmpProfileOnTradeDispute;

                if (!this.ExcludedFields.Contains(Fields.HolAverageDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.HolAverageDays)))
                    template.HolAverageDays = this.ParentEntity.HolAverageDays;

                if (!this.ExcludedFields.Contains(Fields.KeepEmployeeNominalDepartment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.KeepEmployeeNominalDepartment)))
                    template.KeepEmployeeNominalDepartment = this.ParentEntity.KeepEmployeeNominalDepartment;

                if (!this.ExcludedFields.Contains(Fields.KeepEmployeeNominalProject) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.KeepEmployeeNominalProject)))
                    template.KeepEmployeeNominalProject = this.ParentEntity.KeepEmployeeNominalProject;

                if (!this.ExcludedFields.Contains(Fields.LastModified) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastModified)))
                    template.LastModified = this.ParentEntity.LastModified;

                if (!this.ExcludedFields.Contains(Fields.ListOfDedIds) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ListOfDedIds)))
                    template.ListOfDedIds = this.ParentEntity.ListOfDedIds;

                if (!this.ExcludedFields.Contains(Fields.ListOfPayIds) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ListOfPayIds)))
                    template.ListOfPayIds = this.ParentEntity.ListOfPayIds;

                if (!this.ExcludedFields.Contains(Fields.NominalLedgerBankAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalLedgerBankAccountCode)))
                    template.NominalLedgerBankAccountCode = this.ParentEntity.NominalLedgerBankAccountCode;

                if (!this.ExcludedFields.Contains(Fields.PaymentsDeductions) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PaymentsDeductions)))
                    template.PaymentsDeductions = this.ParentEntity.PaymentsDeductions;

                if (!this.ExcludedFields.Contains(Fields.PayMethod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayMethod)))
                    template.PayMethod = this.ParentEntity.PayMethod;

                // ProfileNumber is copied like any other field unless the caller excludes it or
                // leaves it out of an include list, so a full copy gives the target the source's
                // profile number.
                if (!this.ExcludedFields.Contains(Fields.ProfileNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProfileNumber)))
                    template.ProfileNumber = this.ParentEntity.ProfileNumber;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.SspDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SspDays)))
                    template.SspDays = this.ParentEntity.SspDays;

                if (!this.ExcludedFields.Contains(Fields.SspQdsProfileCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SspQdsProfileCode)))
                    template.SspQdsProfileCode = this.ParentEntity.SspQdsProfileCode;
            }

            /// <summary>
            /// Creates the target and fills it through Into, so the same WithFields and
            /// ExceptFields choices apply.
            /// </summary>
            public PayrollProfile AsPayrollProfile(

            )
            {
                // With a context, the new profile comes from the CompanyDatabase's
                // GetNewPayrollProfile(false, true). Without one, it is a bare instance, so any
                // field that is not copied stays at its CLR default, such as a null string.
                var result = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollProfile(false, true) : new PayrollProfile();
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// One member for each column the copy request can move, in the same alphabetical order as
        /// the checks in Into. A new column needs both a member here and a matching block in Into
        /// before it can be copied.
        /// </summary>
        public enum Fields
        {
            AnnHoliday,
            CashbookTransfer,
            CashbookType,
            CcarFlag,
            CompFlag,
            CompToCosrNi,
            Description,
            DirsFlag,
            EmpProfileOnTradeDispute,
            HolAverageDays,
            KeepEmployeeNominalDepartment,
            KeepEmployeeNominalProject,
            LastModified,
            ListOfDedIds,
            ListOfPayIds,
            NominalLedgerBankAccountCode,
            PaymentsDeductions,
            PayMethod,
            ProfileNumber,
            RecordStatus,
            SspDays,
            SspQdsProfileCode,
        }

        #endregion
    
    }
}
