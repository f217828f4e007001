using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

	/// <summary>
	/// Model class for 'PayrollEmployeeContact' entities, which map to the Opera 'wcontacts' Table.
	/// <para>
	/// Opera Table Description: Employee contacts - multiple per employee.
	/// </para>
	/// </summary>
	/// <remarks>
	/// This class is typically used when databinding is required, and also as a database entity by the <see cref="CompanyDatabase"/> class.
	/// </remarks>
	[Table("wcontacts")]
	[DebuggerDisplay("PayrollEmployeeContact [EmployeeReference={EmployeeReference}]")]
	public class PayrollEmployeeContact : CoreModelClass
	{
		#region Constructors
		
        /// <inheritdoc/>
        public override string GetTableName()
        {
            // Must stay equal to the [Table] attribute and to GetDatabaseTableName, since the
            // instance and static lookups are expected to name the same table.
            return "wcontacts";
        }

        /// <summary>
        /// Gets the physical, case-sensitive name of the underlying database table.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static form of GetTableName, for use where no instance exists. Keep the two
            // returning the same name.
            return "wcontacts";
        }

		
		/// <summary>
		/// Initializes a new instance of the <see cref="PayrollEmployeeContact"/> class.
		/// </summary>
		public PayrollEmployeeContact()
			: base()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="PayrollEmployeeContact"/> class.
		/// </summary>
		/// <param name="parentContext">The parent database context.</param>
		/// <param name="setDefaultValues">
		/// True to apply the default, non-null values as specified in the Opera Entity Model.
		/// </param>
		/// <param name="setRecordNewId">
		/// True to generate a new Primary Key Value for the internal <see cref="CoreModelClass.RecordId"/> property immediately after construction.
		/// </param>
		public PayrollEmployeeContact(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
			: this()
		{
			// The context is stored first, so later steps and the copy builder can use it. The
			// copy builder's AsPayrollEmployeeContact relies on it being non-null to create
			// records through the context.
			ParentContext = parentContext;
			
            // Defaults are applied before the new id is generated. SetDefaultValues does not touch
            // RecordId, so the id from the next step is kept.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
		}
		#endregion
		#region New Object Methods
		
        /// <summary>
        /// Implicitly sets any non-nullable entity properties to their appropriate (non-null) default values, if not specified by the database schema.
        /// </summary>
		public void SetDefaultValues()
		{
			// Empty strings satisfy the non-null column constraint. EmployeeReference is marked
			// required, so an empty reference is expected to fail validation until a real value is
			// set.
			EmployeeReference = "";
			WorkEmailAddress = "";
			HomeEmailAddress = "";
			PasswordEncrypted = "";
			// Each defaulted record gets its own PWX id from GetPwxGuid. Copying PwxUniqueId
			// through CopyRecord would give two records the same value unless that field is
			// excluded.
			PwxUniqueId = GetPwxGuid();
			// Now() is called twice, so the created and modified stamps can differ by the time
			// between the calls. Both are required fields, so they must be set before validation.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A status of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
			RecordStatus = 1;
		}

        /// <summary>
        /// Sets the value of the Primary Key (if any) to a newly generated value.
        /// </summary>
        public void SetNewRecordId()
		{
			// Replaces any existing key. Calling this on a record that is already stored would
			// give it a different identity.
			RecordId = NewId();
		}
		#endregion

		#region Copy Methods        
        /// <summary>
        /// Returns a <see cref="PayrollEmployeeContactCopyRecordRequest"/> instance providing a fluent interface (Builder Method Pattern) 
        /// to persist entity property values to other <see cref="PayrollEmployeeContact"/> instances.
        /// </summary>
        public PayrollEmployeeContactCopyRecordRequest CopyRecord()
        {
            // Each call returns a new builder with empty include and exclude lists, so choices
            // made for one copy do not carry over to the next.
            return new PayrollEmployeeContactCopyRecordRequest(this);
        }

        /// <summary>
        /// Provides a fluent interface (Builder Method Pattern) 
        /// to persist entity property values to other <see cref="PayrollEmployeeContact"/> instances.
        /// </summary>
        public class PayrollEmployeeContactCopyRecordRequest
        {
            private PayrollEmployeeContact ParentEntity { get; set; }
            private PayrollEmployeeContact TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, which Into treats as "copy everything that is not excluded".
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            /// <summary>
            /// Holds a reference to the source entity, not a snapshot. Values are read only when
            /// Into runs, so changes made to the source before that point are picked up.
            /// </summary>
            public PayrollEmployeeContactCopyRecordRequest(PayrollEmployeeContact entity)
            {
                ParentEntity = entity;
            }
            public PayrollEmployeeContactCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The list is rebuilt from scratch, so a second WithFields call replaces the first
                // one's fields rather than adding to them. The mandatory first argument is
                // appended last, so the list is never empty after this call, and copying is then
                // restricted to these fields.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            public PayrollEmployeeContactCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // The list is rebuilt here too, so only the most recent ExceptFields call counts.
                // A field named twice still appears once in the list, and a single match is enough
                // to block it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Writes straight onto the given instance and returns nothing. Fields not selected are
            /// left exactly as they were on the target.
            /// </summary>
            public void Into(PayrollEmployeeContact template)
            {
                // Each field is copied only if it is not excluded and the include list is empty or
                // names it. An exclusion always wins over an inclusion. For example,
                // WithFields(HomeEmailAddress, WorkEmailAddress).ExceptFields(WorkEmailAddress)
                // copies only HomeEmailAddress. With neither list set, all fifteen listed fields
                // are copied. RecordId, RecordCreationDate, RecordLastModifiedDate and Employee
                // are never copied, so the target keeps its own key and audit dates.
                if (!ExcludedFields.Contains(Fields.ConfirmationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConfirmationDate))) template.ConfirmationDate = ParentEntity.ConfirmationDate;
                if (!ExcludedFields.Contains(Fields.EmailPayslipsIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailPayslipsIndicator))) template.EmailPayslipsIndicator = ParentEntity.EmailPayslipsIndicator;
                if (!ExcludedFields.Contains(Fields.EmailPensionCommsIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailPensionCommsIndicator))) template.EmailPensionCommsIndicator = ParentEntity.EmailPensionCommsIndicator;
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.HomeEmailAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeEmailAddress))) template.HomeEmailAddress = ParentEntity.HomeEmailAddress;
                if (!ExcludedFields.Contains(Fields.HomeEmailPasswordIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeEmailPasswordIndicator))) template.HomeEmailPasswordIndicator = ParentEntity.HomeEmailPasswordIndicator;
                if (!ExcludedFields.Contains(Fields.HomeEmailPayslipIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeEmailPayslipIndicator))) template.HomeEmailPayslipIndicator = ParentEntity.HomeEmailPayslipIndicator;
                if (!ExcludedFields.Contains(Fields.HomeEmailPensionCommsIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HomeEmailPensionCommsIndicator))) template.HomeEmailPensionCommsIndicator = ParentEntity.HomeEmailPensionCommsIndicator;
                if (!ExcludedFields.Contains(Fields.PasswordEncrypted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PasswordEncrypted))) template.PasswordEncrypted = ParentEntity.PasswordEncrypted;
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId))) template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WorkEmailAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkEmailAddress))) template.WorkEmailAddress = ParentEntity.WorkEmailAddress;
                if (!ExcludedFields.Contains(Fields.WorkEmailPasswordIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkEmailPasswordIndicator))) template.WorkEmailPasswordIndicator = ParentEntity.WorkEmailPasswordIndicator;
                if (!ExcludedFields.Contains(Fields.WorkEmailPayslipIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkEmailPayslipIndicator))) template.WorkEmailPayslipIndicator = ParentEntity.WorkEmailPayslipIndicator;
                if (!ExcludedFields.Contains(Fields.WorkEmailPensionCommsIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkEmailPensionCommsIndicator))) template.WorkEmailPensionCommsIndicator = ParentEntity.WorkEmailPensionCommsIndicator;
            }

            public PayrollEmployeeContact AsPayrollEmployeeContact()
            {
                // With a context, the new record is built without default values but with a fresh
                // RecordId, so it can be added as a separate row. Without a context, the plain
                // constructor leaves every property at its CLR default before the copy.
                var t = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollEmployeeContact(false, true) : new PayrollEmployeeContact();

                // The copy runs after construction, so copied values overwrite whatever the
                // constructor set. Fields left out of the copy keep the constructor's values.
                Into(t);
                return t;
            }
        }

        
        #region Enums (for IntelliSense)
        /// <summary>
        /// Provides a list of field names used in the [wcontacts] table.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Confirmation date
            /// <para>
            /// Property: <see cref="ConfirmationDate"/>
            /// </para>
            /// </summary>
            ConfirmationDate,

            /// <summary>
            /// E-mail payslips indicator
            /// <para>
            /// Property: <see cref="EmailPayslipsIndicator"/>
            /// </para>
            /// </summary>
            EmailPayslipsIndicator,

            /// <summary>
            /// E-mail pen. comms. ind.
            /// <para>
            /// Property: <see cref="EmailPensionCommsIndicator"/>
            /// </para>
            /// </summary>
            EmailPensionCommsIndicator,

            /// <summary>
            /// Employee Reference
            /// <para>
            /// Property: <see cref="EmployeeReference"/>
            /// </para>
            /// </summary>
            EmployeeReference,

            /// <summary>
            /// Home e-mail address
            /// <para>
            /// Property: <see cref="HomeEmailAddress"/>
            /// </para>
            /// </summary>
            HomeEmailAddress,

            /// <summary>
            /// Home e-mail password indicator
            /// <para>
            /// Property: <see cref="HomeEmailPasswordIndicator"/>
            /// </para>
            /// </summary>
            HomeEmailPasswordIndicator,

            /// <summary>
            /// Home e-mail payslip indicator
            /// <para>
            /// Property: <see cref="HomeEmailPayslipIndicator"/>
            /// </para>
            /// </summary>
            HomeEmailPayslipIndicator,

            /// <summary>
            /// Home e-mail pen. comms. ind.
            /// <para>
            /// Property: <see cref="HomeEmailPensionCommsIndicator"/>
            /// </para>
            /// </summary>
            HomeEmailPensionCommsIndicator,

            /// <summary>
            /// Password (encrypted)
            /// <para>
            /// Property: <see cref="PasswordEncrypted"/>
            /// </para>
            /// </summary>
            PasswordEncrypted,

            /// <summary>
            /// PWX Unique ID
            /// <para>
            /// Property: <see cref="PwxUniqueId"/>
            /// </para>
            /// </summary>
            PwxUniqueId,

            /// <summary>
            /// State
            /// <para>
            /// Property: <see cref="RecordStatus"/>
            /// </para>
            /// </summary>
            RecordStatus,

            /// <summary>
            /// Work e-mail address
            /// <para>
            /// Property: <see cref="WorkEmailAddress"/>
            /// </para>
            /// </summary>
            WorkEmailAddress,

            /// <summary>
            /// Work e-mail password indicator
            /// <para>
            /// Property: <see cref="WorkEmailPasswordIndicator"/>
            /// </para>
            /// </summary>
            WorkEmailPasswordIndicator,

            /// <summary>
            /// Work e-mail payslip indicator
            /// <para>
            /// Property: <see cref="WorkEmailPayslipIndicator"/>
            /// </para>
            /// </summary>
            WorkEmailPayslipIndicator,

            /// <summary>
            /// Work e-mail pen. comms. ind.
            /// <para>
            /// Property: <see cref="WorkEmailPensionCommsIndicator"/>
            /// </para>
            /// </summary>
            WorkEmailPensionCommsIndicator,

        }
        #endregion

        #endregion

		#region Opera Database Properties
			#pragma warning disable 1591
			#region Normal Properties


         
        /// <summary>
        /// Opera Field Name: [wcn_ref]
        /// <para>
        /// Friendly Name: Employee Reference
        /// </para>
        /// </summary>
        [Column("wcn_ref")] 
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// The raw column-name alias is excluded from mapping and marked obsolete with error set to
        /// true. Any code that references it fails to compile, which steers callers to the friendly
        /// property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
		public virtual string _wcn_ref { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_empay]
        /// <para>
        /// Friendly Name: E-mail payslips indicator
        /// </para>
        /// </summary>
        [Column("wcn_empay")] 
        [Display(Name = "E-mail payslips indicator")]
		public virtual bool EmailPayslipsIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailPayslipsIndicator' instead.", true)]
		public virtual bool _wcn_empay { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_ework]
        /// <para>
        /// Friendly Name: Work e-mail address
        /// </para>
        /// </summary>
        [Column("wcn_ework")] 
        [Display(Name = "Work e-mail address")]
        [OperaRegularExpression("^([A-Za-z0-9!#$%&\'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&\'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$", ErrorMessage = "Value of Work e-mail address (WorkEmailAddress) does not match the required text pattern")]
		public virtual string WorkEmailAddress { get; set; }
        /// <summary>
        /// Not mapped, so EF never reads or writes it. Only WorkEmailAddress is persisted to
        /// [wcn_ework] and checked against the e-mail pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorkEmailAddress' instead.", true)]
		public virtual string _wcn_ework { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_ehome]
        /// <para>
        /// Friendly Name: Home e-mail address
        /// </para>
        /// </summary>
        [Column("wcn_ehome")] 
        [Display(Name = "Home e-mail address")]
        [OperaRegularExpression("^([A-Za-z0-9!#$%&\'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&\'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$", ErrorMessage = "Value of Home e-mail address (HomeEmailAddress) does not match the required text pattern")]
		public virtual string HomeEmailAddress { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HomeEmailAddress' instead.", true)]
		public virtual string _wcn_ehome { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_pswrd]
        /// <para>
        /// Friendly Name: Password (encrypted)
        /// </para>
        /// </summary>
        [Column("wcn_pswrd")] 
        [Display(Name = "Password (encrypted)")]
		public virtual string PasswordEncrypted { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PasswordEncrypted' instead.", true)]
		public virtual string _wcn_pswrd { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_wrkpay]
        /// <para>
        /// Friendly Name: Work e-mail payslip indicator
        /// </para>
        /// </summary>
        [Column("wcn_wrkpay")] 
        [Display(Name = "Work e-mail payslip indicator")]
		public virtual bool WorkEmailPayslipIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WorkEmailPayslipIndicator' instead.", true)]
		public virtual bool _wcn_wrkpay { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_hmepay]
        /// <para>
        /// Friendly Name: Home e-mail payslip indicator
        /// </para>
        /// </summary>
        [Column("wcn_hmepay")] 
        [Display(Name = "Home e-mail payslip indicator")]
		public virtual bool HomeEmailPayslipIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HomeEmailPayslipIndicator' instead.", true)]
		public virtual bool _wcn_hmepay { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_wrkpwd]
        /// <para>
        /// Friendly Name: Work e-mail password indicator
        /// </para>
        /// </summary>
        [Column("wcn_wrkpwd")] 
        [Display(Name = "Work e-mail password indicator")]
		public virtual bool WorkEmailPasswordIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WorkEmailPasswordIndicator' instead.", true)]
		public virtual bool _wcn_wrkpwd { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_hmepwd]
        /// <para>
        /// Friendly Name: Home e-mail password indicator
        /// </para>
        /// </summary>
        [Column("wcn_hmepwd")] 
        [Display(Name = "Home e-mail password indicator")]
		public virtual bool HomeEmailPasswordIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HomeEmailPasswordIndicator' instead.", true)]
		public virtual bool _wcn_hmepwd { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_cnfdte]
        /// <para>
        /// Friendly Name: Confirmation date
        /// </para>
        /// </summary>
        [Column("wcn_cnfdte")] 
        [Display(Name = "Confirmation date")]
		public virtual Nullable<DateTime>  ConfirmationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ConfirmationDate' instead.", true)]
		public virtual Nullable<DateTime>  _wcn_cnfdte { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [pwxid]
        /// <para>
        /// Friendly Name: PWX Unique ID
        /// </para>
        /// </summary>
        [Column("pwxid")] 
        [Display(Name = "PWX Unique ID")]
		public virtual string PwxUniqueId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
		public virtual string _pwxid { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_pencom]
        /// <para>
        /// Friendly Name: E-mail pen. comms. ind.
        /// </para>
        /// </summary>
        [Column("wcn_pencom")] 
        [Display(Name = "E-mail pen. comms. ind.")]
		public virtual bool EmailPensionCommsIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'EmailPensionCommsIndicator' instead.", true)]
		public virtual bool _wcn_pencom { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_wrkpen]
        /// <para>
        /// Friendly Name: Work e-mail pen. comms. ind.
        /// </para>
        /// </summary>
        [Column("wcn_wrkpen")] 
        [Display(Name = "Work e-mail pen. comms. ind.")]
		public virtual bool WorkEmailPensionCommsIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'WorkEmailPensionCommsIndicator' instead.", true)]
		public virtual bool _wcn_wrkpen { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [wcn_hmepen]
        /// <para>
        /// Friendly Name: Home e-mail pen. comms. ind.
        /// </para>
        /// </summary>
        [Column("wcn_hmepen")] 
        [Display(Name = "Home e-mail pen. comms. ind.")]
		public virtual bool HomeEmailPensionCommsIndicator { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HomeEmailPensionCommsIndicator' instead.", true)]
		public virtual bool _wcn_hmepen { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [datecreated]
        /// <para>
        /// Friendly Name: Date created
        /// </para>
        /// </summary>
        [Column("datecreated")] 
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [datemodified]
        /// <para>
        /// Friendly Name: Date modified
        /// </para>
        /// </summary>
        [Column("datemodified")] 
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
             
            

         
        /// <summary>
        /// Opera Field Name: [state]
        /// <para>
        /// Friendly Name: State
        /// </para>
        /// </summary>
        [Column("state")] 
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
             
            
			#endregion

			#region Navigation Properties
            /// <summary>
            /// Navigation property parent record from the Opera Table [wpay] via Foreign Key [wcn_ref].
            /// </summary>
            [Display(Name = "Employee")]
            public virtual PayrollEmployee Employee { get; set; }
			#endregion
			
			#region Enumerated Status Types
            /// <summary>
            /// Gets or sets a value for the [state] status field that is statically typed.
            /// <para>
            /// The supported values are stored in the enumeration, <see cref="RecordStatusTypes"/>.
            /// </para>
            /// </summary>
            [NotMapped]
            [Computed]
            public RecordStatusTypes RecordStatusType
            {
                // Computed from RecordStatus on every read and never stored. The [state] column
                // remains the only source of truth.
                get
                {
                    // These are the raw [state] codes stored in the table. They must match the
                    // values written by the setter below and the value of 1 set in
                    // SetDefaultValues.
                    const short AStatusValue = (short)1;
                    const short DStatusValue = (short)2;
                    const short TStatusValue = (short)3;
        
                    // Any stored code other than 1, 2 or 3, including 0 on an object built without
                    // defaults, reads back as UnknownType instead of throwing.
                    if (RecordStatus == AStatusValue) return RecordStatusTypes.Active;
                    else if (RecordStatus == DStatusValue) return RecordStatusTypes.Deleted;
                    else if (RecordStatus == TStatusValue) return RecordStatusTypes.Transaction;
                    else return RecordStatusTypes.UnknownType;
                }
                set
                {
                    // Only Active and Deleted are mapped to a stored code here.
                    switch (value)
                    {
                        // Writes 1, the same code SetDefaultValues uses, so a defaulted record
                        // reads back as Active.
                        case RecordStatusTypes.Active: RecordStatus = 1; break;    //this is the Status value used in source database
                        case RecordStatusTypes.Deleted:  RecordStatus = 2; break;    //this is the Status value used in source database
                    }
                }

            }
			#endregion
			#pragma warning restore 1591
		#endregion
	}
}
