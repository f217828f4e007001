using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Context;
    using Core;
    using DelegateDecompiler;

    /// <summary>
    ///     Describes one table field-name to variable-name mapping
    /// </summary>
    [Table("pterms")]
    [DebuggerDisplay("PurchaseTermsProfile [PurchaseAccountCode={PurchaseAccountCode}, TermsProfileCode={TermsProfileCode}, TermsProfileName={TermsProfileName}]")]
    public class PurchaseTermsProfile : CoreModelClass
    {
        /// <summary>
        ///     The name of the table that maps to this class, in the company database
        /// </summary>
        public override string GetTableName()
        {
            // This must stay equal to the Table attribute and to GetDatabaseTableName, or the
            // instance and static lookups will name different tables.
            return "pterms";
        }

        /// <summary>
        ///     The name of the table that maps to this class, in the company database
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "pterms";
        }


        /// <summary>
        ///     Instantiates a new instance of PurchaseTermsProfile
        /// </summary>
        public PurchaseTermsProfile()
        {
        }

        /// <summary>
        ///     Instantiates an instance of 'PurchaseTermsProfile', optionally setting default values and/or allocating a new ID for the column
        /// </summary>
        /// <param name="parentContext">
        ///     A reference to the Database/Context that will be performing operations on this instance. This
        ///     is required to ensure the correct 'target database' is used for the various navigational processes
        /// </param>
        /// <param name="setDefaultValues">If true, sets all of the data fields (taking into account persistent mode) with default values.</param>
        /// <param name="setRecordNewId">
        ///     If true, sets the RecordId field to new application-wide unique value. If false, leaves the
        ///     field unchanged. Use this if you wish to change the key to a specific value, for instance when importing and
        ///     duplicating data from another company.
        /// </param>
        public PurchaseTermsProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Record parent context
            this.ParentContext = parentContext;

            // Set field default values, if required
            if (setDefaultValues)
                this.SetDefaultValues();

            // Generate unique record id, if required
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        ///     Sets various of the data fields to default values. Note that the default values vary depending on the
        ///     Opera system they are targeting. No matter what system is selected, the metadata-defined default values are
        ///     NOT used
        /// </summary>
        public void SetDefaultValues()
        {
            // These fields are reset on every call, including the two timestamps, which both take
            // the same Now() source. RecordStatus 1 reads back as Active through RecordStatusType.
            this.TermsProfileCode = "";
            this.PurchaseAccountCode = "";
            this.TermsProfileName = "";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        ///     Executed prior to an 'insert' or 'update' process
        /// </summary>
        /// <param name="context"></param>
        internal override void PreSave(CoreContext context)
        {
            // Runs only once the supplier account has been fetched or assigned and is non-null. It
            // then takes the account code from that account and blanks the profile code, so the
            // pair matches the lookup key used by the TermsSupplierAccount getter. If no account
            // was ever touched, both codes are left exactly as they are.
            if (__FetchedTermsSupplierAccount && __TermsSupplierAccount != null)
            {
                PurchaseAccountCode = __TermsSupplierAccount.PurchaseAccountCode;
                TermsProfileCode = "";
            }

            // This entity has 'many' entities of type PurchaseAccount against it, which may have been updated during navigational
            // processing. Need to check that back-linked data is all correct
            if (context.Entry(this).Collection(p => p.TermSupplierAccounts).IsLoaded)
            {
                if (TermSupplierAccounts != null)
                {
                    foreach (var item in TermSupplierAccounts)
                    {
                        // Overwrites the profile code on every loaded back-linked account with
                        // this profile's code. When the block above has just run, that code is the
                        // empty string. Accounts in a collection that was never loaded are not
                        // touched.
                        item.TermsProfileCode = this.TermsProfileCode;
                    }
                }
            }
        }

        /// <summary>
        ///     Sets the record ID for the entity (Essentially only need to call this on entities contained in collections in
        ///     other entities)
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing id. Calling this on an entity that is already saved gives it a
            // different key.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Allows the easy copying of a database entity to a new instance of itself.
        /// Use the methods WithFields and ExceptFields to specifiy if you want to
        /// copy all of the fields in the database entity or just some of them.
        /// If you do not use either method then all of the fields are copied to
        /// the new instance.
        /// </summary>
        /// <returns></returns> 
        public PurchaseTermsProfile.PurchaseTermsProfileCopyRecordRequest CopyRecord()
        {
            return new PurchaseTermsProfile.PurchaseTermsProfileCopyRecordRequest(this);
        }
            
        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Terms Profile Code
        /// </summary>
        [Column("pr_code")]
        [Display(Name = "Terms Profile Code")]
        public virtual string TermsProfileCode { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'TermsProfileCode'. May not be set in conjunction with 'TermsProfileCode'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'TermsProfileCode' instead.", true)]
        public virtual string _pr_code { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Account Number
        /// </summary>
        [Column("pr_account")]
        [Display(Name = "Account Number")]
        public virtual string PurchaseAccountCode { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'PurchaseAccountCode'. May not be set in conjunction with 'PurchaseAccountCode'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _pr_account { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Terms Profile Name
        /// </summary>
        [Column("pr_name")]
        [Display(Name = "Terms Profile Name")]
        public virtual string TermsProfileName { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'TermsProfileName'. May not be set in conjunction with 'TermsProfileName'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'TermsProfileName' instead.", true)]
        public virtual string _pr_name { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Overall Discount
        /// </summary>
        [Column("pr_odisc")]
        [Display(Name = "Overall Discount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscount { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'OverallDiscount'. May not be set in conjunction with 'OverallDiscount'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _pr_odisc { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Sett.1 Days
        /// </summary>
        [Column("pr_set1day")]
        [Display(Name = "Sett.1 Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1Days { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'Settlement1Days'. May not be set in conjunction with 'Settlement1Days'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'Settlement1Days' instead.", true)]
        public virtual decimal _pr_set1day { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Sett.1 %age
        /// </summary>
        [Column("pr_set1pct")]
        [Display(Name = "Sett.1 %age")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1Percentage { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'Settlement1Percentage'. May not be set in conjunction with 'Settlement1Percentage'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'Settlement1Percentage' instead.", true)]
        public virtual decimal _pr_set1pct { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Sett.2 Days
        /// </summary>
        [Column("pr_set2day")]
        [Display(Name = "Sett.2 Days")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2Days { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'Settlement2Days'. May not be set in conjunction with 'Settlement2Days'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'Settlement2Days' instead.", true)]
        public virtual decimal _pr_set2day { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Sett.2 %age
        /// </summary>
        [Column("pr_set2pct")]
        [Display(Name = "Sett.2 %age")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2Percentage { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'Settlement2Percentage'. May not be set in conjunction with 'Settlement2Percentage'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'Settlement2Percentage' instead.", true)]
        public virtual decimal _pr_set2pct { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Due Date Type
        /// </summary>
        [Column("pr_termtyp")]
        [Display(Name = "Due Date Type")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DueDateType { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'DueDateType'. May not be set in conjunction with 'DueDateType'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'DueDateType' instead.", true)]
        public virtual decimal _pr_termtyp { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as decimal() -
        ///     Due Date Day
        /// </summary>
        [Column("pr_termday")]
        [Display(Name = "Due Date Day")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DueDateDay { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'DueDateDay'. May not be set in conjunction with 'DueDateDay'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'DueDateDay' instead.", true)]
        public virtual decimal _pr_termday { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as logical() -
        ///     S.Disc. On D/Charges
        /// </summary>
        [Column("pr_sdscdel")]
        [Display(Name = "S.Disc. On D/Charges")]
        public virtual bool SDiscountOnDCharges { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'SDiscountOnDCharges'. May not be set in conjunction with 'SDiscountOnDCharges'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'SDiscountOnDCharges' instead.", true)]
        public virtual bool _pr_sdscdel { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as logical() -
        ///     Inclusive of VAT Ind
        /// </summary>
        [Column("pr_vatincl")]
        [Display(Name = "Inclusive of VAT Ind")]
        public virtual bool InclusiveOfVatIndicator { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'InclusiveOfVatIndicator'. May not be set in conjunction with 'InclusiveOfVatIndicator'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'InclusiveOfVatIndicator' instead.", true)]
        public virtual bool _pr_vatincl { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Date Last Changed
        /// </summary>
        [Column("pr_lastupd")]
        [Display(Name = "Date Last Changed")]
        public virtual DateTime? DateLastChanged { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'DateLastChanged'. May not be set in conjunction with 'DateLastChanged'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'DateLastChanged' instead.", true)]
        public virtual DateTime? _pr_lastupd { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Date created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'RecordCreationDate'. May not be set in conjunction with 'RecordCreationDate'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as char() -
        ///     Date modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'RecordLastModifiedDate'. May not be set in conjunction with 'RecordLastModifiedDate'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        ///     Describes a Table Column that is typed as int2() -
        ///     State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for 'RecordStatus'. May not be set in conjunction with 'RecordStatus'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        ///     Describes a Table Relationship -
        ///     Accounts (PL)s
        /// </summary>
        [Display(Name = "Collection of Accounts (PL)s")]
        public virtual ICollection<PurchaseAccount> TermSupplierAccounts { get; set; }


        /// <summary>
        ///     Describes a Table Column that is a foreign key in a virtual relationship -
        ///     Accounts (PL)
        /// </summary>
        [Display(Name = "Foreign key field for pname to pterms - PurchaseAccountsPl to PurchaseTermsProfilesPls")]
        [Column("_fk_company_pterms_pname_termssupplieraccount_pn_account")]
        public virtual string _VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount { get; set; }
        /// <summary>
        ///     Obsolete - Backing store for '_VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount'. May not be set in conjunction with '_VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount'.
        /// </summary>		        
		[NotMapped]
        [System.Obsolete("Use property '_VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount' instead.", true)]
        public virtual string __fk_company_pterms_pname_termssupplieraccount_pn_account { get; set; }
        /// <summary>
        ///     The target of the virtual field '_VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount'
        /// </summary>        
        private PurchaseAccount __TermsSupplierAccount = default(PurchaseAccount);
		private bool __FetchedTermsSupplierAccount = false;
        /// <summary>
        ///     Describes a Table Relationship -
        ///     Accounts (PL)
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount TermsSupplierAccount
        {
            get
            {
				// The query runs at most once per instance. It is skipped when a fetch already
				// happened, when the setter was used, when the virtual foreign key holds a value,
				// or when a cached account exists. With a non-null foreign key the getter returns
				// the cached field, which is null unless something was assigned.
				if(!this.__FetchedTermsSupplierAccount && this._VirtualForeignKeyForfkcompanyptermspnametermssupplieraccountpnaccount == null && __TermsSupplierAccount == null)
				{
					// A null or missing context would make the query impossible, so a context-less
					// instance fails loudly on first access rather than returning null. The cast
					// assumes ParentContext is always a CompanyDatabase.
					var parentContext = (CompanyDatabase)this.ParentContext;
					if (parentContext == null)
					{
						throw new System.Exception("Unable to obtain parent context");
					}
					// Matches on the account code only while this profile's TermsProfileCode is
					// empty. When the profile code is non-empty, the "" == TermsProfileCode term
					// is false for every row, and the result is null.
					__TermsSupplierAccount = parentContext.PurchaseAccounts.Where(p => p.PurchaseAccountCode == PurchaseAccountCode && "" == TermsProfileCode).FirstOrDefault();
					// The flag is set even when the query finds nothing. A null result is
					// therefore cached, and later reads return null without querying again.
					this.__FetchedTermsSupplierAccount = true;
				}
				return __TermsSupplierAccount;
            }
            set
            {
				// Assigning marks the account as fetched, even when the value is null. This stops
				// the getter from querying, and a non-null value makes PreSave copy its account
				// code into this profile.
				this.__FetchedTermsSupplierAccount = true;
				__TermsSupplierAccount = value;
            }
        }


        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These three codes decode the raw state column. Any other value, including 0,
                // reads as UnknownType.
                var active = (short)1;
                var deleted = (short)2;
                var inUse = (short)3;

                if (this.RecordStatus == active) return RecordStatusTypes.Active;
                if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (this.RecordStatus == inUse) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Assigning Transaction, UnknownType
                // or any other value leaves RecordStatus unchanged, so the getter can report
                // Transaction while the setter can never produce it.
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

        /// <remarks>
        /// Property is a computed field as follows:
        /// CASE WHEN DueDateType = 1 THEN 'NumberOfDaysAfterInvoiceDate' 
        /// 	WHEN DueDateType =  2 THEN 'SpecificDayOfMonthAfterInvoiceMonth' 
        /// 	WHEN DueDateType = 3 THEN  'SpecificDayOfMonthAnd1AfterInvoiceMonth'
        /// 	ELSE 'Unknown'
        /// END
        /// </remarks>
        [Computed]
        [NotMapped]
        [Display(Name = "Due Date Type")]
        public PurchaseTermsProfilesPlDueDateTypeEnums DueDateTypeEnum 
        { 
            get
            {
			    // The decimal DueDateType is matched against integer cases, so only exact 1, 2 and
			    // 3 map to a type. Values such as 1.5, or 0 through 9 outside that set, all give
			    // Unknown even though the range check allows 0 to 9.
			    switch(DueDateType)
			    {
				    case 1:
					    return PurchaseTermsProfilesPlDueDateTypeEnums.NumberOfDaysAfterInvoiceDate;
				    case 2:
					    return PurchaseTermsProfilesPlDueDateTypeEnums.SpecificDayOfMonthAfterInvoiceMonth;
				    case 3:
					    return PurchaseTermsProfilesPlDueDateTypeEnums.SpecificDayOfMonthAnd1AfterInvoiceMonth;
				    default:
					    return PurchaseTermsProfilesPlDueDateTypeEnums.Unknown;
			    }
            }
            set
            {
                // Assigning Unknown, or any unlisted enum value, leaves DueDateType unchanged. The
                // setter never writes 0.
                switch(value)
                {
                    case PurchaseTermsProfilesPlDueDateTypeEnums.NumberOfDaysAfterInvoiceDate: 
                        DueDateType = 1;
                        break;
                    case PurchaseTermsProfilesPlDueDateTypeEnums.SpecificDayOfMonthAfterInvoiceMonth: 
                        DueDateType = 2;
                        break;
                    case PurchaseTermsProfilesPlDueDateTypeEnums.SpecificDayOfMonthAnd1AfterInvoiceMonth: 
                        DueDateType = 3;
                        break;
                }
            }
        }

        /// <remarks>
        /// Property is a computed field giving the display text for the due date type
        /// </remarks>
        [Computed]
        [Display(Name = "Due Date Type")]
        public virtual string DueDateTypeDisplayText
        {
			get
			{
                // The codes here must stay in step with DueDateTypeEnum above. An unmatched value
                // yields the empty string rather than a label.
                switch(DueDateType)
                {
                    case 1:
                        return "Number of days after invoice date";
					case 2:
                        return "Specific day of month after invoice month";
					case 3:
                        return "Specific day of month And 1 after invoice month";
					default:
                        return "";
                }
			}
        }


        /// <summary>
        ///     An object containing this class provides a set of optional 'With' clauses into the parent method effectively
        ///     forming a construct that approximates a more traditional SQL style select statement. All optional parameters
        ///     for the 'With'-type methods accept expressions that evaluate to the same type as normal function arguments
        /// </summary>
        public class PurchaseTermsProfileCopyRecordRequest
        {
            /// <summary>
            /// Parent entityy
            /// </summary>
            private PurchaseTermsProfile ParentEntity { get; set; }

            /// <summary>
            /// Template entity
            /// </summary>
            private PurchaseTermsProfile TemplateSalesAccount { get; set; }

            /// <summary>
            /// list of fields to include
            /// </summary>
            private List<PurchaseTermsProfile.Fields> IncludedFields { get; set; } = new List<PurchaseTermsProfile.Fields>();

            /// <summary>
            /// List of fields to exclude
            /// </summary>
            private List<PurchaseTermsProfile.Fields> ExcludedFields { get; set; } = new List<PurchaseTermsProfile.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity"></param>
            public PurchaseTermsProfileCopyRecordRequest(PurchaseTermsProfile entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify fields to copy into the new instance
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public PurchaseTermsProfile.PurchaseTermsProfileCopyRecordRequest WithFields(PurchaseTermsProfile.Fields field, params PurchaseTermsProfile.Fields[] fields)
            {
                // Each call replaces the earlier include list instead of adding to it, so only the
                // last WithFields call counts. The required first argument guarantees that a call
                // never leaves the list empty, which would otherwise mean "copy everything".
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifiy fields to exclude from the copy operation
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public PurchaseTermsProfile.PurchaseTermsProfileCopyRecordRequest ExceptFields(PurchaseTermsProfile.Fields field, params PurchaseTermsProfile.Fields[] fields)
            {
                // As with WithFields, a later call discards the fields excluded by an earlier one.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy fields from this instance to the insatnce provided
            /// </summary>
            /// <param name="template"></param>
            public void Into(PurchaseTermsProfile template)
            {
                // Every block below uses the same rule: a field is copied unless it is excluded,
                // and, when an include list exists, only if it appears in it. An empty include
                // list means every field is eligible, and an exclusion wins over an inclusion. For
                // example, WithFields(OverallDiscount).ExceptFields(OverallDiscount) copies
                // nothing.
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.DateLastChanged)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.DateLastChanged))) 
                {
                    // Copies only the mapped scalar values listed in Fields. RecordId,
                    // RecordCreationDate, RecordLastModifiedDate, the virtual foreign key and both
                    // navigation properties are never copied.
                    template.DateLastChanged = this.ParentEntity.DateLastChanged;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.DueDateDay)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.DueDateDay))) 
                {
                    template.DueDateDay = this.ParentEntity.DueDateDay;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.DueDateType)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.DueDateType))) 
                {
                    template.DueDateType = this.ParentEntity.DueDateType;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.InclusiveOfVatIndicator)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.InclusiveOfVatIndicator))) 
                {
                    template.InclusiveOfVatIndicator = this.ParentEntity.InclusiveOfVatIndicator;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.OverallDiscount)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.OverallDiscount))) 
                {
                    template.OverallDiscount = this.ParentEntity.OverallDiscount;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.PurchaseAccountCode)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.PurchaseAccountCode))) 
                {
                    // When account code and profile code are both copied, the target will resolve
                    // the same supplier account through its lazy getter. A non-empty profile code
                    // stops that lookup from matching anything.
                    template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.RecordStatus)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.RecordStatus))) 
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.SDiscountOnDCharges)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.SDiscountOnDCharges))) 
                {
                    template.SDiscountOnDCharges = this.ParentEntity.SDiscountOnDCharges;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.Settlement1Days)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.Settlement1Days))) 
                {
                    template.Settlement1Days = this.ParentEntity.Settlement1Days;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.Settlement1Percentage)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.Settlement1Percentage))) 
                {
                    template.Settlement1Percentage = this.ParentEntity.Settlement1Percentage;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.Settlement2Days)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.Settlement2Days))) 
                {
                    template.Settlement2Days = this.ParentEntity.Settlement2Days;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.Settlement2Percentage)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.Settlement2Percentage))) 
                {
                    template.Settlement2Percentage = this.ParentEntity.Settlement2Percentage;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.TermsProfileCode)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.TermsProfileCode))) 
                {
                    template.TermsProfileCode = this.ParentEntity.TermsProfileCode;
                }
                
                if (!this.ExcludedFields.Contains(PurchaseTermsProfile.Fields.TermsProfileName)&& (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseTermsProfile.Fields.TermsProfileName))) 
                {
                    template.TermsProfileName = this.ParentEntity.TermsProfileName;
                }
                
            }

            /// <summary>
            /// construct and return a new instance based on this instance
            /// </summary>
            /// <returns></returns>
            public PurchaseTermsProfile AsPurchaseTermsProfile()
            {
                PurchaseTermsProfile template;
                // With a context, the copy gets a fresh RecordId and a context for navigation, but
                // no default values, because GetNewPurchaseTermsProfile is called with (false,
                // true). Without a context, the bare constructor leaves the RecordId unset and the
                // copy has no context, so its TermsSupplierAccount getter throws.
                if (this.ParentEntity.ParentContext != null)
                {
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPurchaseTermsProfile(false, true);
                }
                else
                {
                    template = new PurchaseTermsProfile();
                }

                // Into runs after the instance is created, so copied fields overwrite anything the
                // factory set. Fields not copied keep the factory's values.
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Lists all of the fields in the database entity
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into checks each member by name, so a member added here is never copied unless a
            /// matching block is added to Into.
            /// </summary>
            DateLastChanged,
            DueDateDay,
            DueDateType,
            InclusiveOfVatIndicator,
            OverallDiscount,
            PurchaseAccountCode,
            RecordStatus,
            SDiscountOnDCharges,
            Settlement1Days,
            Settlement1Percentage,
            Settlement2Days,
            Settlement2Percentage,
            TermsProfileCode,
            TermsProfileName
        }
    }
}
