using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [System.ComponentModel.DataAnnotations.Schema.Table("zcontacts")]
    [System.Diagnostics.DebuggerDisplay("SystemContact [Ledger={Ledger}, AccountCode={AccountCode}, Salutation={Salutation}]")]
    public class SystemContact: CoreModelClass
    {

		
		
        /// <summary>
        /// Gets the table name.
        /// </summary>
        public override string GetTableName()
        {
            // This must match the Table attribute on the class.
            return "zcontacts";
        }
		
        /// <summary>
        /// Gets the (default) table name.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // This is the same name as GetTableName and is usable without an instance.
            return "zcontacts";
        }
		
        /// <summary>
        /// This is the cache behind PurchaseAccountsPl. It is meaningful only when the fetched flag
        /// beside it is true.
        /// </summary>
        private  PurchaseAccount __PurchaseAccountsPl = null;
        private  bool __FetchedPurchaseAccountsPl = false;
        /// <summary>
        /// This is the cache behind SalesAccountsSl. It is meaningful only when the fetched flag
        /// beside it is true.
        /// </summary>
        private  SalesAccount __SalesAccountsSl = null;
        private  bool __FetchedSalesAccountsSl = false;

        /// <summary>
        /// Initialises a new instance of SystemContact.
        /// </summary>
        public SystemContact()
        {
        }

        /// <summary>
        /// Initialises a new instance of SystemContact, with optional setting of default values in the constructor.
        /// </summary>
        /// <param name="parentContext">The parent database context</param>
        /// <param name="setDefaultValues"><b>true</b> to set the fields to their default values; <b>false</b> otherwise.</param>
        /// <param name="setRecordNewId"><b>true</b> to set the record to a new id; <b>false</b> otherwise.</param>
        public SystemContact(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the defaults are set, because SetDefaultValues and
            // SetNewRecordId may rely on base class helpers that use it.
            this.ParentContext = parentContext;
            // Defaults are applied before the id, so SetDefaultValues never changes a freshly
            // assigned RecordId.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        
        /// <summary>
        /// Set the fields to their database default values.
        /// </summary>
        public void SetDefaultValues()
        {
			// Text columns start as empty strings rather than null. Nullable dates, ContactOption
			// and the Allow flags keep their type defaults.
			this.Ledger = "";
			this.AccountCode = "";
			this.Salutation = "";
			this.Title = "";
			this.Forename = "";
			this.Surname = "";
			this.Phone = "";
			this.Fax = "";
			this.Mobile = "";
			this.Email = "";
			this.Attribute1 = "";
			this.Attribute2 = "";
			this.Attribute3 = "";
			this.Attribute4 = "";
			this.Attribute5 = "";
			this.Attribute6 = "";
			this.User = "";
			this.CreationTime = "";
			this.AmendedUser = "";
			this.AmendedCreationTime = "";
			this.Position = "";
			// The creation and modified dates are both required. Setting them here means a
			// defaulted record passes validation for those fields.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// A status of 1 maps to RecordStatusTypes.Active.
			this.RecordStatus = 1;
        }

        internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
        {
            // The account chosen through the PurchaseAccountsPl navigation overrides whatever
            // AccountCode and Ledger hold, so the stored code always matches the linked account
            // when the row is saved. This applies only when the setter or a lookup has run and
            // found an account.
            if (__FetchedPurchaseAccountsPl && __PurchaseAccountsPl != null)
            {
                this.AccountCode = __PurchaseAccountsPl.PurchaseAccountCode;
                this.Ledger = "P";
            }

            // This runs after the purchase block, so if both navigations hold an account the sales
            // account wins and Ledger ends as "S".
            if (__FetchedSalesAccountsSl && __SalesAccountsSl != null)
            {
                this.AccountCode = __SalesAccountsSl.SalesAccountCode;
                this.Ledger = "S";
            }

			// Diary actions are touched only when Entity Framework has already loaded the
			// collection, so saving never forces a load of the child rows.
			if (context.Entry<SystemContact>(this).Collection(p => p.SalesCreditManagementDiaryActions).IsLoaded && 
			    this.SalesCreditManagementDiaryActions != null)
			{
				foreach (var childItem in this.SalesCreditManagementDiaryActions)
				{
						// Each loaded diary action is pointed at this contact's RecordId. For a
						// new record the id must already be set, by SetNewRecordId or the
						// constructor, before save.
						childItem.ContactId = this.RecordId;
				}
			}

        }

        /// <summary>
        /// Set the record's Id field to a new identity
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId is the key that PreSave copies into the loaded diary actions.
            this.RecordId = NewId();
        }

		#region Copy

		/// <summary>
        /// Prepares an instance of the SystemContactCopyRecordRequest class that is used to
        /// copy a SystemContact object to another array of SystemContact objects
        /// </summary>
        public SystemContactCopyRecordRequest CopyRecord()
        {
            // The request reads the source only when Into or AsSystemContact is called, so changes
            // made to the source before then are included in the copy.
            return new SystemContactCopyRecordRequest(this);
        }

        /// <summary>Enumeration of all data fields, can be used with the <see cref="SystemContactCopyRecordRequest"/> class to
        /// enable just specific fields to be copied to the destination.</summary>
        public enum Fields
        {
			/// <summary>Defines the <see cref="PurchaseAccount"/> or <see cref="SalesAccount"/> for this contact</summary>
			AccountCode,
			/// <summary>Allow email option for preferred contact</summary>
			AllowEmail,
			/// <summary>Allow fax option for preferred contact</summary>
			AllowFax,
			/// <summary>Allow mobile/cell/text option for preferred contact</summary>
			AllowMobile,
			/// <summary>Allow telephone option for preferred contact</summary>
			AllowPhone,
			/// <summary>Date of last amendment to the contacts record</summary>
			AmendedCreationDate,
			/// <summary>Time of last amendment to the contact record</summary>
			AmendedCreationTime,
			/// <summary>User who last amended this contacts record</summary>
			AmendedUser,
			/// <summary>Contact (free text) value for attribute 1</summary>
			Attribute1,
			/// <summary>Contact (free text) value for attribute 2</summary>
			Attribute2,
			/// <summary>Contact (free text) value for attribute 3</summary>
			Attribute3,
			/// <summary>Contact (free text) value for attribute 4</summary>
			Attribute4,
			/// <summary>Contact (free text) value for attribute 5</summary>
			Attribute5,
			/// <summary>Contact (free text) value for attribute 6</summary>
			Attribute6,
			/// <summary>Contact option (1=Accounts 2=Order 3=Other)</summary>
			ContactOption,
			/// <summary>Date of record creation</summary>
			CreationDate,
			/// <summary>Time of record creation</summary>
			CreationTime,
			/// <summary>Contact date of birth</summary>
			DateOfBirth,
			/// <summary>Email address</summary>
			Email,
			/// <summary>Fax number</summary>
			Fax,
			/// <summary>Contact forename</summary>
			Forename,
			/// <summary>Ledger defines whether the contact is for a purchase or sales account (e.g. supplier or customer)</summary>
			Ledger,
			/// <summary>Mobile number</summary>
			Mobile,
			/// <summary>Telephone number</summary>
			Phone,
			/// <summary>Contact job title or position description</summary>
			Position,
			/// <summary>Status, 1=Active 2=Deleted 3=Browse screen</summary>
			RecordStatus,
			/// <summary>Contact salutation (e.g. Mr. Mrs. Ms. Dr.)</summary>
			Salutation,
			/// <summary>Contact surname</summary>
			Surname,
			/// <summary>Contact title</summary>
			Title,
			/// <summary>User who created this contact record</summary>
			User,
        }

        /// <summary>
        /// Defines a duplication or copy request, that specifies the source of a SystemContact entity, and optional parameters
        /// such as the fields that are to be duplicated.
        /// </summary>
        public class SystemContactCopyRecordRequest
        {
            /// <summary>
            /// Gets or sets a reference to the SystemContact entity used as the source of a copy request
            /// </summary>
            private SystemContact ParentEntity { get; set; }

            private SystemContact TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Initialises a new instance of the SystemContactCopyRecordRequest class.
            /// </summary>
            /// <param name="entity">A reference to the entity that is the source of the copy request.</param>
            public SystemContactCopyRecordRequest(SystemContact entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specifies individual fields to copy from the SystemContact entity
            /// </summary>
            public SystemContactCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the list from any earlier WithFields call rather than adding
                // to it. The first argument is added after the params ones, so the list is never
                // empty after this call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specifies fields that will not be copied from the SystemContact entity
            /// </summary>
            public SystemContactCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier exclusion list. Exclusion is checked first in
                // Into, so a field named in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Specifies a reference to a SystemContact entity object as the copy request destination.
            /// </summary>
            /// <param name="template">The destination entity, that will receive the copied fields</param>
            public void Into(SystemContact template)
            {
                // This rule applies to every field below. A field is skipped if it is excluded.
                // Otherwise it is copied when no inclusion list is set, or when the inclusion list
                // names it. For example, WithFields(Email) copies only Email, while
                // ExceptFields(Email) copies everything except Email.
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AccountCode) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AccountCode)))
                    template.AccountCode = this.ParentEntity.AccountCode;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AllowEmail) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AllowEmail)))
                    template.AllowEmail = this.ParentEntity.AllowEmail;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AllowFax) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AllowFax)))
                    template.AllowFax = this.ParentEntity.AllowFax;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AllowMobile) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AllowMobile)))
                    template.AllowMobile = this.ParentEntity.AllowMobile;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AllowPhone) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AllowPhone)))
                    template.AllowPhone = this.ParentEntity.AllowPhone;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AmendedCreationDate) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AmendedCreationDate)))
                    template.AmendedCreationDate = this.ParentEntity.AmendedCreationDate;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AmendedCreationTime) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AmendedCreationTime)))
                    template.AmendedCreationTime = this.ParentEntity.AmendedCreationTime;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.AmendedUser) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.AmendedUser)))
                    template.AmendedUser = this.ParentEntity.AmendedUser;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute1) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute1)))
                    template.Attribute1 = this.ParentEntity.Attribute1;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute2) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute2)))
                    template.Attribute2 = this.ParentEntity.Attribute2;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute3) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute3)))
                    template.Attribute3 = this.ParentEntity.Attribute3;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute4) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute4)))
                    template.Attribute4 = this.ParentEntity.Attribute4;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute5) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute5)))
                    template.Attribute5 = this.ParentEntity.Attribute5;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Attribute6) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Attribute6)))
                    template.Attribute6 = this.ParentEntity.Attribute6;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.ContactOption) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.ContactOption)))
                    template.ContactOption = this.ParentEntity.ContactOption;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.CreationDate) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.CreationTime) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.CreationTime)))
                    template.CreationTime = this.ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.DateOfBirth) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.DateOfBirth)))
                    template.DateOfBirth = this.ParentEntity.DateOfBirth;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Email) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Email)))
                    template.Email = this.ParentEntity.Email;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Fax) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Fax)))
                    template.Fax = this.ParentEntity.Fax;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Forename) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Forename)))
                    template.Forename = this.ParentEntity.Forename;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Ledger) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Ledger)))
                    template.Ledger = this.ParentEntity.Ledger;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Mobile) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Mobile)))
                    template.Mobile = this.ParentEntity.Mobile;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Phone) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Phone)))
                    template.Phone = this.ParentEntity.Phone;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Position) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Position)))
                    template.Position = this.ParentEntity.Position;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.RecordStatus) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Salutation) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Salutation)))
                    template.Salutation = this.ParentEntity.Salutation;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Surname) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Surname)))
                    template.Surname = this.ParentEntity.Surname;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.Title) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.Title)))
                    template.Title = this.ParentEntity.Title;
                if (!this.ExcludedFields.Contains(SystemContact.Fields.User) &&
                    (!this.IncludedFields.Any() || this.IncludedFields.Contains(SystemContact.Fields.User)))
                    template.User = this.ParentEntity.User;
            }

            /// <summary>
            /// Represents a duplication or copy request as a new SystemContact entity.
            /// </summary>
            public SystemContact AsSystemContact()
            {
                // With a parent context the copy is created through it with a fresh record id and
                // the default values. Fields left out of the copy therefore keep the database
                // defaults. Without a context a plain instance is returned with no id set.
                var request = (ParentEntity.ParentContext != null) ? 
                    ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase) ParentEntity.ParentContext)
                        .GetNewSystemContact(initialiseValues: true, initialiseRecordId: true) : new SystemContact();
                // The copy rules are applied after creation, so excluded fields keep whatever
                // value the new instance started with.
                this.Into(request);
                return request;
            }
        }
		#endregion



		/// <summary>Ledger defines whether the contact is for a purchase or sales account (e.g. supplier or customer)</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_module")]
		[System.ComponentModel.DataAnnotations.Display(Name="Ledger")]
		public virtual System.String Ledger { get; set; }
		/// <summary>
		/// Each obsolete underscore property carries the raw column name. They are unmapped and
		/// marked as errors, so any use of them fails at compile time and callers are sent to the
		/// named property instead.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Ledger' instead.", true)]
		public virtual System.String _zc_module { get; set; }

		/// <summary>Defines the <see cref="PurchaseAccount"/> or <see cref="SalesAccount"/> for this contact</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_account")]
		[System.ComponentModel.DataAnnotations.Display(Name="Account")]
		public virtual System.String AccountCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AccountCode' instead.", true)]
		public virtual System.String _zc_account { get; set; }

		/// <summary>Contact salutation (e.g. Mr. Mrs. Ms. Dr.)</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_contact")]
		[System.ComponentModel.DataAnnotations.Display(Name="Salutation")]
		public virtual System.String Salutation { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Salutation' instead.", true)]
		public virtual System.String _zc_contact { get; set; }

		/// <summary>Contact title</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_title")]
		[System.ComponentModel.DataAnnotations.Display(Name="Title")]
		public virtual System.String Title { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Title' instead.", true)]
		public virtual System.String _zc_title { get; set; }

		/// <summary>Contact forename</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_fornam")]
		[System.ComponentModel.DataAnnotations.Display(Name="Forename")]
		public virtual System.String Forename { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Forename' instead.", true)]
		public virtual System.String _zc_fornam { get; set; }

		/// <summary>Contact surname</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_surname")]
		[System.ComponentModel.DataAnnotations.Display(Name="Surname")]
		public virtual System.String Surname { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Surname' instead.", true)]
		public virtual System.String _zc_surname { get; set; }

		/// <summary>Contact option (1=Accounts 2=Order 3=Other)</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_optcont")]
		[System.ComponentModel.DataAnnotations.Display(Name="Contact Option")]
		[System.ComponentModel.DataAnnotations.Range(typeof(System.Decimal), minimum: "0", maximum: "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual System.Decimal ContactOption { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'ContactOption' instead.", true)]
		public virtual System.Decimal _zc_optcont { get; set; }

		/// <summary>Contact date of birth</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_dob")]
		[System.ComponentModel.DataAnnotations.Display(Name="Date of Birth")]
		public virtual System.DateTime? DateOfBirth { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'DateOfBirth' instead.", true)]
		public virtual System.DateTime? _zc_dob { get; set; }

		/// <summary>Allow telephone option for preferred contact</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_allwph")]
		[System.ComponentModel.DataAnnotations.Display(Name="Allow Phone")]
		public virtual System.Boolean AllowPhone { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AllowPhone' instead.", true)]
		public virtual System.Boolean _zc_allwph { get; set; }

		/// <summary>Telephone number</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_phone")]
		[System.ComponentModel.DataAnnotations.Display(Name="Phone")]
		public virtual System.String Phone { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Phone' instead.", true)]
		public virtual System.String _zc_phone { get; set; }

		/// <summary>Allow fax option for preferred contact</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_allwfax")]
		[System.ComponentModel.DataAnnotations.Display(Name="Allow Fax")]
		public virtual System.Boolean AllowFax { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AllowFax' instead.", true)]
		public virtual System.Boolean _zc_allwfax { get; set; }

		/// <summary>Fax number</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_fax")]
		[System.ComponentModel.DataAnnotations.Display(Name="Fax")]
		public virtual System.String Fax { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Fax' instead.", true)]
		public virtual System.String _zc_fax { get; set; }

		/// <summary>Allow mobile/cell/text option for preferred contact</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_allwmob")]
		[System.ComponentModel.DataAnnotations.Display(Name="Allow Mobile")]
		public virtual System.Boolean AllowMobile { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AllowMobile' instead.", true)]
		public virtual System.Boolean _zc_allwmob { get; set; }

		/// <summary>Mobile number</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_mobile")]
		[System.ComponentModel.DataAnnotations.Display(Name="Mobile")]
		public virtual System.String Mobile { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Mobile' instead.", true)]
		public virtual System.String _zc_mobile { get; set; }

		/// <summary>Allow email option for preferred contact</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_allwmal")]
		[System.ComponentModel.DataAnnotations.Display(Name="Allow eMail")]
		public virtual System.Boolean AllowEmail { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AllowEmail' instead.", true)]
		public virtual System.Boolean _zc_allwmal { get; set; }

		/// <summary>Email address</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_email")]
		[System.ComponentModel.DataAnnotations.Display(Name="Email")]
		[OperaRegularExpression(@"^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$", ErrorMessage="Value of Email (Email) does not match the required text pattern")]
		public virtual System.String Email { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Email' instead.", true)]
		public virtual System.String _zc_email { get; set; }

		/// <summary>Contact (free text) value for attribute 1</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr1")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 1")]
		public virtual System.String Attribute1 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute1' instead.", true)]
		public virtual System.String _zc_attr1 { get; set; }

		/// <summary>Contact (free text) value for attribute 2</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr2")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 2")]
		public virtual System.String Attribute2 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute2' instead.", true)]
		public virtual System.String _zc_attr2 { get; set; }

		/// <summary>Contact (free text) value for attribute 3</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr3")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 3")]
		public virtual System.String Attribute3 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute3' instead.", true)]
		public virtual System.String _zc_attr3 { get; set; }

		/// <summary>Contact (free text) value for attribute 4</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr4")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 4")]
		public virtual System.String Attribute4 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute4' instead.", true)]
		public virtual System.String _zc_attr4 { get; set; }

		/// <summary>Contact (free text) value for attribute 5</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr5")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 5")]
		public virtual System.String Attribute5 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute5' instead.", true)]
		public virtual System.String _zc_attr5 { get; set; }

		/// <summary>Contact (free text) value for attribute 6</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_attr6")]
		[System.ComponentModel.DataAnnotations.Display(Name="Attribute 6")]
		public virtual System.String Attribute6 { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Attribute6' instead.", true)]
		public virtual System.String _zc_attr6 { get; set; }

		/// <summary>User who created this contact record</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_user")]
		[System.ComponentModel.DataAnnotations.Display(Name="User")]
		public virtual System.String User { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'User' instead.", true)]
		public virtual System.String _sq_user { get; set; }

		/// <summary>Date of record creation</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_date")]
		[System.ComponentModel.DataAnnotations.Display(Name="Creation Date")]
		public virtual System.DateTime? CreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual System.DateTime? _sq_date { get; set; }

		/// <summary>Time of record creation</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_time")]
		[System.ComponentModel.DataAnnotations.Display(Name="Creation Time")]
		public virtual System.String CreationTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual System.String _sq_time { get; set; }

		/// <summary>User who last amended this contacts record</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
		[System.ComponentModel.DataAnnotations.Display(Name="Amended User")]
		public virtual System.String AmendedUser { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AmendedUser' instead.", true)]
		public virtual System.String _sq_amuser { get; set; }

		/// <summary>Date of last amendment to the contacts record</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
		[System.ComponentModel.DataAnnotations.Display(Name="Amended Creation Date")]
		public virtual System.DateTime? AmendedCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AmendedCreationDate' instead.", true)]
		public virtual System.DateTime? _sq_amdate { get; set; }

		/// <summary>Time of last amendment to the contact record</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
		[System.ComponentModel.DataAnnotations.Display(Name="Amended Creation Time")]
		public virtual System.String AmendedCreationTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'AmendedCreationTime' instead.", true)]
		public virtual System.String _sq_amtime { get; set; }

		/// <summary>Contact job title or position description</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("zc_pos")]
		[System.ComponentModel.DataAnnotations.Display(Name="Position")]
		public virtual System.String Position { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'Position' instead.", true)]
		public virtual System.String _zc_pos { get; set; }

		/// <summary>Record datetime (created) in system time</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name="Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated { get; set; }

		/// <summary>Record datetime (modified) in system time</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name="Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified { get; set; }

		/// <summary>Status, 1=Active 2=Deleted 3=Browse screen</summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual System.Int16 RecordStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual System.Int16 _state { get; set; }

    


		/// <summary>Collection of child table records [Sales Credit Management Diary Actions]</summary>
		[System.ComponentModel.DataAnnotations.Display(Name="Collection of CM Diary Actions")]
		public virtual System.Collections.Generic.ICollection<SalesCreditManagementDiaryAction> SalesCreditManagementDiaryActions { get; set; }


		/// <summary>
		/// This column holds the purchase account foreign key. While it is null, PurchaseAccountsPl
		/// may look the account up from AccountCode and Ledger.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_zcontacts_pname_purchaseaccountspl_pn_account")]
		[System.ComponentModel.DataAnnotations.Display(Name="Foreign key field for pname to zcontacts - PurchaseAccountsPl to SystemContacts")]
		public virtual System.String _VirtualForeignKeyForfkcompanyzcontactspnamepurchaseaccountsplpnaccount { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property '_VirtualForeignKeyForfkcompanyzcontactspnamepurchaseaccountsplpnaccount' instead.", true)]
		public virtual System.String __fk_company_zcontacts_pname_purchaseaccountspl_pn_account { get; set; }

		/// <summary>Accounts (PL)</summary>
		[System.ComponentModel.DataAnnotations.Display(Name="Accounts (PL)")]
		public virtual PurchaseAccount PurchaseAccountsPl
		{
			get
			{
				// The lookup runs at most once. Once it has run, or once the setter has been used,
				// the cached value is returned even if it is null. No query runs when the foreign
				// key column already holds a value, and null is returned in that case.
				if (!__FetchedPurchaseAccountsPl && _VirtualForeignKeyForfkcompanyzcontactspnamepurchaseaccountsplpnaccount == null && __PurchaseAccountsPl == null)
				{
					var context = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
					// A lazy lookup needs the owning CompanyDatabase, so a contact built with the
					// parameterless constructor and never given a context throws here.
					if (context == null) throw new System.Exception("Unable to obtain parent context");
					// The match needs both the account code and Ledger "P". A sales contact with
					// the same code therefore gets null here rather than the supplier account.
					__PurchaseAccountsPl = context.PurchaseAccounts
							.FirstOrDefault(p => (p.PurchaseAccountCode == this.AccountCode && "P" == this.Ledger)); 
					__FetchedPurchaseAccountsPl = true;
				}

				return __PurchaseAccountsPl;
			}
			set
			{   
				// Setting the value, even to null, marks it as fetched, so a later get never
				// queries. PreSave ignores a null value and leaves AccountCode and Ledger as they
				// are.
				__FetchedPurchaseAccountsPl = true;             
				__PurchaseAccountsPl = value;
			}
		}

		/// <summary>
		/// This column holds the sales account foreign key. While it is null, SalesAccountsSl may
		/// look the account up from AccountCode and Ledger.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("_fk_company_zcontacts_sname_salesaccountssl_sn_account")]
		[System.ComponentModel.DataAnnotations.Display(Name="Foreign key field for sname to zcontacts - SalesAccountsSl to SystemContacts")]
		public virtual System.String _VirtualForeignKeyForfkcompanyzcontactssnamesalesaccountsslsnaccount { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.Obsolete("Use property '_VirtualForeignKeyForfkcompanyzcontactssnamesalesaccountsslsnaccount' instead.", true)]
		public virtual System.String __fk_company_zcontacts_sname_salesaccountssl_sn_account { get; set; }

		/// <summary>Accounts (SL)</summary>
		[System.ComponentModel.DataAnnotations.Display(Name="Accounts (SL)")]
		public virtual SalesAccount SalesAccountsSl
		{
			get
			{
				// This follows the same once-only lookup rule as PurchaseAccountsPl. Here the
				// match needs Ledger "S".
				if (!__FetchedSalesAccountsSl && _VirtualForeignKeyForfkcompanyzcontactssnamesalesaccountsslsnaccount == null && __SalesAccountsSl == null)
				{
					var context = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
					if (context == null) throw new System.Exception("Unable to obtain parent context");
					// The match needs both the account code and Ledger "S". For example, with
					// AccountCode "A001" and Ledger "P", the result is null and that null is
					// cached.
					__SalesAccountsSl = context.SalesAccounts
							.FirstOrDefault(p => (p.SalesAccountCode == this.AccountCode && "S" == this.Ledger)); 
					__FetchedSalesAccountsSl = true;
				}

				return __SalesAccountsSl;
			}
			set
			{   
				// Setting the value marks it as fetched, so no lookup follows. A non-null value
				// makes PreSave copy its code and set Ledger to "S".
				__FetchedSalesAccountsSl = true;             
				__SalesAccountsSl = value;
			}
		}


		
			/// <summary>
			/// Gets or sets the Record Status - a strongly typed wrapper for the RecordStatus field.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Schema.NotMapped]
			[DelegateDecompiler.Computed]
			public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
				get
				{
					// A status of 3 reads as Transaction. Any value other than 1, 2 or 3 reads as
					// UnknownType.
					const short RECORDSTATUS_ACTIVE = 1;
					const short RECORDSTATUS_DELETED = 2;
					const short RECORDSTATUS_TRANSACTION = 3;
					if (this.RecordStatus == RECORDSTATUS_ACTIVE) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
					if (this.RecordStatus == RECORDSTATUS_DELETED) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
					if (this.RecordStatus == RECORDSTATUS_TRANSACTION) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
				}
				set
				{
					// Only Active and Deleted write a value. Any other enum value leaves
					// RecordStatus unchanged.
					switch(value)
					{
						case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active: this.RecordStatus = 1; break;
						case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
					}
				}
			}


		/// <summary>Strong typed helper property for the 'Ledger' field</summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name="Ledger")]
		public SystemContactLedgerEnums LedgerEnum {
			get { 
				// The comparison is exact and case-sensitive, so "p" or " P" reads as Unknown.
				if (this.Ledger == "P") return SystemContactLedgerEnums.Purchase;
				if (this.Ledger == "S") return SystemContactLedgerEnums.Sales;
				return SystemContactLedgerEnums.Unknown;
			}
			set { 
				// Setting Unknown leaves Ledger unchanged.
				switch(value)
				{
					case SystemContactLedgerEnums.Purchase:
						this.Ledger = "P"; break;
					case SystemContactLedgerEnums.Sales:
						this.Ledger = "S"; break;
				}
			}			
		}
		/// <summary>Display text, typically used for drop-down lists. Represents strongly typed helper property value returned from the LedgerEnum property.</summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name="Ledger")]
		public virtual System.String LedgerDisplayText { 
		   get {
				// This gives the same mapping as LedgerEnum, with an empty string for anything
				// other than "P" or "S".
				switch(this.Ledger)	{
					case "P": return "Purchase";
					case "S": return "Sales";
					default: return "";
				}			}
		} 

		/// <summary>Strong typed helper property for the 'ContactOption' field</summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Schema.NotMapped]
		[System.ComponentModel.DataAnnotations.Display(Name="Contact Option")]
		public SystemContactContactOptionEnums ContactOptionEnum {
			get { 
				if (this.ContactOption == 1) return SystemContactContactOptionEnums.AccountsContact;
				if (this.ContactOption == 2) return SystemContactContactOptionEnums.OrderContact;
				if (this.ContactOption == 3) return SystemContactContactOptionEnums.OtherContact;
				return SystemContactContactOptionEnums.Unknown;
			}
			set { 
				// Setting Unknown leaves ContactOption unchanged.
				switch(value)
				{
					case SystemContactContactOptionEnums.AccountsContact:
						this.ContactOption = 1; break;
					case SystemContactContactOptionEnums.OrderContact:
						this.ContactOption = 2; break;
					case SystemContactContactOptionEnums.OtherContact:
						this.ContactOption = 3; break;
				}
			}			
		}
		/// <summary>Display text, typically used for drop-down lists. Represents strongly typed helper property value returned from the ContactOptionEnum property.</summary>
		[DelegateDecompiler.Computed]
		[System.ComponentModel.DataAnnotations.Display(Name="Contact Option")]
		public virtual System.String ContactOptionDisplayText { 
		   get {
				// These texts must stay in step with the values used by ContactOptionEnum.
				if (this.ContactOption == 1) return "Accounts Contact";
				if (this.ContactOption == 2) return "Order Contact";
				if (this.ContactOption == 3) return "Other Contact";
				return "";			}
		} 


    }
}
