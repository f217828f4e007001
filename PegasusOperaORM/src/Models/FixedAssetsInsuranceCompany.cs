using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents a row in the fixed asset insurance company register.
    /// <para/>
    /// * This file has been generated. Any changes made to this file may be lost if it is re-generated. *
    /// </summary>
    [DebuggerDisplay("FixedAssetsInsuranceCompany [InsuranceCode={InsuranceCode}, Company={Company}]")]
    [Table("finsr")]
    public class FixedAssetsInsuranceCompany : CoreModelClass
    {
        /// <summary>
        /// Gets the implemented Table name.
        /// </summary>
        public override string GetTableName()
        {
            // This must match the Table attribute and GetDatabaseTableName. The three are separate
            // literals, so renaming the table means changing all of them.
            return "finsr";
        }


        #region Table-scoped Functions

        /// <summary>
        /// Gets the table name mapped to the class.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // This static form gives the table name without an instance. It must stay equal to the
            // Table attribute and to GetTableName.
            return "finsr";
        }


        #endregion Table-scoped Functions


        #region Constructors
        /// <summary>
        /// Constructs a <see cref="FixedAssetsInsuranceCompany"/> object with default property values.
        /// </summary>
        public FixedAssetsInsuranceCompany()
        {

        }
        
        /// <summary>
        /// Constructs a <see cref="FixedAssetsInsuranceCompany"/> object with optional settings to set the default values for
        /// all table columns and set the <see cref="CoreModelClass.RecordId"/> property to a unique identified.
        /// </summary>
        /// <param name="parentContext">The parent database context.</param>
        /// <param name="setDefaultValues">Option to assign the default values for all table columns.</param>
        /// <param name="setRecordNewId">Option to set the <see cref="CoreModelClass.RecordId"/> property to a unique identified.</param>
        public FixedAssetsInsuranceCompany(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run. Without the two options the
            // object has only its context, and every column stays at its type default.
            ParentContext = parentContext;
            // SetDefaultValues does not touch RecordId, so either option can be used alone and
            // their order does not change the result.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        #endregion Constructors

        // Initialise with Default Field Values

        #region Set Default Values
        /// <summary>
        /// Sets the record to its default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column starts as an empty string rather than null. The policy dates
            // StartDate and RenewalDate are nullable and are deliberately left unset.
            InsuranceCode = string.Empty;
            Company = string.Empty;
            AddressLine1 = string.Empty;
            AddressLine2 = string.Empty;
            AddressLine3 = string.Empty;
            AddressLine4 = string.Empty;
            PostCode = string.Empty;
            Contact = string.Empty;
            Telephone = string.Empty;
            Facsimile = string.Empty;
            PolicyNumber = string.Empty;
            Memo = string.Empty;
            Email = string.Empty;
            WebPage = string.Empty;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value the RecordStatusType getter reads as Active, so new records start
            // active.
            RecordStatus = 1;
        }
        #endregion Set Default Values


        #region Set New Record Id
        /// <summary>
        /// Sets the <see cref="CoreModelClass.RecordId"/> property to a unique identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId. Calling it on a loaded record gives that object
            // a new identity.
            RecordId = NewId();
        }
        #endregion Set New Record Id

        #region Record Copying

        /// <summary>
        /// Instatiates a copying operation using the current <see cref="FixedAssetsInsuranceCompany"/> instance being the parent.
        /// </summary>
        public FixedAssetsInsuranceCompanyCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here. The returned request only holds a reference to this entity,
            // so values are read when Into or AsFixedAssetsInsuranceCompany runs, not when
            // CopyRecord is called.
            return new FixedAssetsInsuranceCompanyCopyRecordRequest(this);
        }

        /// <summary>
        /// Provides a copy operation from a parent <see cref="FixedAssetsInsuranceCompany"/> instance to another 
        /// <see cref="FixedAssetsInsuranceCompany"/> instance.
        /// </summary>
        public class FixedAssetsInsuranceCompanyCopyRecordRequest
        {
            /// <summary>
            /// Gets the parent instance.
            /// </summary>
            private FixedAssetsInsuranceCompany ParentEntity { get; set; }

            /// <summary>
            /// Gets the template instance.
            /// </summary>
            private FixedAssetsInsuranceCompany TemplateSalesAccount { get; set; }

            /// <summary>
            /// Gets the list of included fields in the copying operation.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Gets the list of excluded fields in the copying operation.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructs an instance of the <see cref="FixedAssetsInsuranceCompanyCopyRecordRequest"/> class.
            /// </summary>
            /// <param name="entity"></param>
            public FixedAssetsInsuranceCompanyCopyRecordRequest(FixedAssetsInsuranceCompany entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies the fields to copy to the new template instance.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public FixedAssetsInsuranceCompanyCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier include list rather than adding to it, so only
                // the last WithFields call counts. The required first argument means a call can
                // never produce an empty list, because an empty list would switch Into back to
                // copying everything. The first field is appended after the params array, so the
                // order differs from the call order; Into only tests membership, so the order has
                // no effect. Duplicates are harmless for the same reason.
                IncludedFields = new List<Fields>(fields);
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Specifies the feilds to exclude from the copying operation.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            public FixedAssetsInsuranceCompanyCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, each call replaces the earlier exclude list, and the required
                // first argument guarantees at least one exclusion. The list is only read by Into,
                // so the entity is untouched until Into or AsFixedAssetsInsuranceCompany runs.
                ExcludedFields = new List<Fields>(fields);
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Copies the parent <see cref="FixedAssetsInsuranceCompany"/> instance into the passed <see cref="FixedAssetsInsuranceCompany"/> instance.
            /// </summary>
            /// <param name="template">A <see cref="FixedAssetsInsuranceCompany"/> instance to be updated with all the common properties from the parent instance.</param>
            public void Into(FixedAssetsInsuranceCompany template)
            {
                // Into applies two filters to every field. An exclusion always wins: a field named
                // in ExceptFields is never copied, even if WithFields also names it. An empty
                // include list means "every field in Fields". For example, WithFields(Company,
                // Email).ExceptFields(Email) copies only Company. ExceptFields(Memo) alone copies
                // the other sixteen fields. RecordId, RecordCreationDate and
                // RecordLastModifiedDate have no Fields member, so they are never copied and the
                // target keeps its own values. A new column needs both a Fields member and a line
                // here, or it is silently skipped.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(Fields.Company) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Company))) template.Company = ParentEntity.Company;
                if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact))) template.Contact = ParentEntity.Contact;
                if (!ExcludedFields.Contains(Fields.Email) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Email))) template.Email = ParentEntity.Email;
                if (!ExcludedFields.Contains(Fields.Facsimile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Facsimile))) template.Facsimile = ParentEntity.Facsimile;
                if (!ExcludedFields.Contains(Fields.InsuranceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InsuranceCode))) template.InsuranceCode = ParentEntity.InsuranceCode;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.PolicyNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PolicyNumber))) template.PolicyNumber = ParentEntity.PolicyNumber;
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RenewalDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RenewalDate))) template.RenewalDate = ParentEntity.RenewalDate;
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate))) template.StartDate = ParentEntity.StartDate;
                if (!ExcludedFields.Contains(Fields.Telephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Telephone))) template.Telephone = ParentEntity.Telephone;
                if (!ExcludedFields.Contains(Fields.WebPage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WebPage))) template.WebPage = ParentEntity.WebPage;
            }


            /// <summary>
            /// Returns the copy of the parent <see cref="FixedAssetsInsuranceCompany"/> instance.
            /// </summary>
            public FixedAssetsInsuranceCompany AsFixedAssetsInsuranceCompany()
            {
                FixedAssetsInsuranceCompany _result;

                // With a parent context the result comes from that context's factory, so it is
                // tied to the same database. Without one, the parameterless constructor gives a
                // bare object: no context, no defaults and no RecordId. Any field the filters
                // leave out then stays at its type default, null for strings and DateTime.MinValue
                // for the two required dates.
                if (ParentEntity.ParentContext != null)
                    _result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsInsuranceCompany(false, true);
                else  _result = new FixedAssetsInsuranceCompany();

                // The target is built first and filled afterwards, so fields copied here overwrite
                // whatever the factory set. Fields that are filtered out keep the factory's
                // values.
                Into(_result);

                return _result;
            }

        }

        #endregion Record Copying


        /// <summary>
        /// Gets or sets insurance company code (fi_insr).
        /// </summary>
        [Column("fi_insr")]
        [Display(Name = "Insurance Code")]
        public virtual string InsuranceCode { get; set; }

        /// <summary>
        /// Marking the property Obsolete with error set to true makes any use of it a compile
        /// error. NotMapped keeps Entity Framework from treating it as a second column alongside
        /// the column-mapped property. The same pair of attributes is used on every
        /// underscore-named alias below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InsuranceCode' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company code (fi_insr).
        /// </summary>
        public virtual string _fi_insr { get; set; }

        /// <summary>
        /// Gets or sets insurance company name (fi_name).
        /// </summary>
        [Column("fi_name")]
        [Display(Name = "Company")]
        public virtual string Company { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Company' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company name (fi_name).
        /// </summary>
        public virtual string _fi_name { get; set; }

        /// <summary>
        /// Gets or sets company address line 1 (fi_addr1).
        /// </summary>
        [Column("fi_addr1")]
        [Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        /// <summary>
        /// Gets or sets company address line 1 (fi_addr1).
        /// </summary>
        public virtual string _fi_addr1 { get; set; }

        /// <summary>
        /// Gets or sets company address line 2 (fi_addr2).
        /// </summary>
        [Column("fi_addr2")]
        [Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        /// <summary>
        /// Gets or sets company address line 2 (fi_addr2).
        /// </summary>
        public virtual string _fi_addr2 { get; set; }

        /// <summary>
        /// Gets or sets company address line 3 (fi_addr3).
        /// </summary>
        [Column("fi_addr3")]
        [Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        /// <summary>
        /// Gets or sets company address line 3 (fi_addr3).
        /// </summary>
        public virtual string _fi_addr3 { get; set; }

        /// <summary>
        /// Gets or sets insurance company address line 4 (fi_addr4).
        /// </summary>
        [Column("fi_addr4")]
        [Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company address line 4 (fi_addr4).
        /// </summary>
        public virtual string _fi_addr4 { get; set; }

        /// <summary>
        /// Gets or sets insurance company postal code (fi_pstcode).
        /// </summary>
        [Column("fi_pstcode")]
        [Display(Name = "Post Code")]
        public virtual string PostCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostCode' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company postal code (fi_pstcode).
        /// </summary>
        public virtual string _fi_pstcode { get; set; }

        /// <summary>
        /// Gets or sets insurance company contact (fi_contact).
        /// </summary>
        [Column("fi_contact")]
        [Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Contact' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company contact (fi_contact).
        /// </summary>
        public virtual string _fi_contact { get; set; }

        /// <summary>
        /// Gets or sets insurance company telephone number (fi_tel).
        /// </summary>
        [Column("fi_tel")]
        [Display(Name = "Telephone")]
        public virtual string Telephone { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Telephone' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company telephone number (fi_tel).
        /// </summary>
        public virtual string _fi_tel { get; set; }

        /// <summary>
        /// Gets or sets insurance company fax number (fi_faxno).
        /// </summary>
        [Column("fi_faxno")]
        [Display(Name = "Facsimile")]
        public virtual string Facsimile { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Facsimile' instead.", true)]
        /// <summary>
        /// Gets or sets insurance company fax number (fi_faxno).
        /// </summary>
        public virtual string _fi_faxno { get; set; }

        /// <summary>
        /// Gets or sets policy number (fi_policy).
        /// </summary>
        [Column("fi_policy")]
        [Display(Name = "Policy Number")]
        public virtual string PolicyNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PolicyNumber' instead.", true)]
        /// <summary>
        /// Gets or sets policy number (fi_policy).
        /// </summary>
        public virtual string _fi_policy { get; set; }

        /// <summary>
        /// Gets or sets policy start date (fi_start).
        /// </summary>
        [Column("fi_start")]
        [Display(Name = "Start Date")]
        public virtual DateTime? StartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        /// <summary>
        /// Gets or sets policy start date (fi_start).
        /// </summary>
        public virtual DateTime? _fi_start { get; set; }

        /// <summary>
        /// Gets or sets policy renewal date (fi_renewal).
        /// </summary>
        [Column("fi_renewal")]
        [Display(Name = "Renewal Date")]
        public virtual DateTime? RenewalDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RenewalDate' instead.", true)]
        /// <summary>
        /// Gets or sets policy renewal date (fi_renewal).
        /// </summary>
        public virtual DateTime? _fi_renewal { get; set; }

        /// <summary>
        /// Gets or sets memo (sq_memo).
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        /// <summary>
        /// Gets or sets memo (sq_memo).
        /// </summary>
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// Gets or sets email address (fi_email).
        /// </summary>
        [Column("fi_email")]
        [Display(Name = "E-Mail")]
        public virtual string Email { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Email' instead.", true)]
        /// <summary>
        /// Gets or sets email address (fi_email).
        /// </summary>
        public virtual string _fi_email { get; set; }

        /// <summary>
        /// Gets or sets web page address (fi_wwwpage).
        /// </summary>
        [Column("fi_wwwpage")]
        [Display(Name = "Web Page")]
        public virtual string WebPage { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WebPage' instead.", true)]
        /// <summary>
        /// Gets or sets web page address (fi_wwwpage).
        /// </summary>
        public virtual string _fi_wwwpage { get; set; }

        /// <summary>
        /// Gets or sets date record was created (datecreated).
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified",
                 DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        /// <summary>
        /// Gets or sets date record was created (datecreated).
        /// </summary>
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets date record was last modified (datemodified).
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified",
                 DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        /// <summary>
        /// Gets or sets date record was last modified (datemodified).
        /// </summary>
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets record state (state).
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified",
                 DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        /// <summary>
        /// Gets or sets record state (state).
        /// </summary>
        public virtual short _state { get; set; }

        #region Not Mapped Properties
        /// <summary>
        /// Gets or sets the <see cref="RecordStatusTypes"/> value based on the underlying <see cref="RecordStatus"/> column value.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These values must match the numbers the setter writes and the default given in
                // SetDefaultValues.
                const short _active = 1;
                const short _deleted = 2;
                const short _transaction = 3;

                if (RecordStatus == _active) return RecordStatusTypes.Active;
                else if (RecordStatus == _deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == _transaction) return RecordStatusTypes.Transaction;

                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the column. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so reading the property back after such an assignment
            // can return a different value from the one written.
            set
            {
                switch (value)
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
        #endregion Not Mapped Properties

        #region Meta Data

        /// <summary>
        /// Enumerates all fields as strings.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into tests these members by name only, so their order and numeric values carry no
            /// meaning here. Renaming or removing one breaks the matching line in Into.
            /// </summary>
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            Company,
            Contact,
            Email,
            Facsimile,
            InsuranceCode,
            Memo,
            PolicyNumber,
            PostCode,
            /// <summary>
            /// RecordStatus can be copied, so a copy made from a deleted record is also marked
            /// deleted unless this field is excluded.
            /// </summary>
            RecordStatus,
            RenewalDate,
            StartDate,
            Telephone,
            WebPage
        }


        #endregion Meta Data

    }

}
