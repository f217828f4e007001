/*
 * Maps one row of the wbank table to an entity and exposes related PayrollEmployee and
 * PayrollOption collections. The row holds a bank sort code, name, branch, five address lines,
 * post code, telephone and contact, plus audit dates and a status. The parameterised constructor
 * attaches a CompanyDatabase and can also fill defaults and a new RecordId. CopyRecord returns a
 * fluent PayrollBankDetailCopyRecordRequest, where WithFields and ExceptFields pick members of
 * Fields before Into or AsPayrollBankDetail copies them from this entity. Only the twelve columns
 * named in Fields can be copied; RecordId, the dates and the two collections are not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Defines the Entity Data Model (EDM) for a Payroll Bank Detail record.
    /// </summary>
    [Table("wbank")]
    [DebuggerDisplay("PayrollBankDetail [BankSortCode={BankSortCode}, BankName={BankName}]")]
    public class PayrollBankDetail : CoreModelClass
    {

        /// <summary>
        /// Returns the same name as the Table attribute, so both strings and GetDatabaseTableName
        /// must change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "wbank";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wbank";
        }

        /// <summary>
        /// Sets nothing: text columns are null, dates are DateTime.MinValue, RecordStatus is 0
        /// (read as UnknownType), and both collections are null.
        /// </summary>
        public PayrollBankDetail()
        {
        }

        /// <summary>
        /// ParentContext is stored first, then the optional steps run. The flags are independent
        /// because SetDefaultValues does not touch RecordId.
        /// </summary>
        public PayrollBankDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values to the entity's properties.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every text column, including BankSortCode, starts as an empty string rather than
            // null.
            this.BankSortCode = "";
            this.BankName = "";
            this.BankBranch = "";
            this.AddressLine1 = "";
            this.AddressLine2 = "";
            this.AddressLine3 = "";
            this.AddressLine4 = "";
            this.AddressLine5 = "";
            this.PostCode = "";
            this.TelephoneNumber = "";
            this.Contact = "";
            // Creation and modification dates are each read from their own Now() call.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 is the value RecordStatusType reads as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets the unique row identifier of the entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId changes here; the other columns keep their current values.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Copies available fields to template.
        /// </summary>
        public PayrollBankDetailCopyRecordRequest CopyRecord()
        {
            // Each call starts a new request with empty include and exclude lists.
            return new PayrollBankDetailCopyRecordRequest(this);
        }

        #region Columns

        /// <summary>
        /// The attribute checks this value against the pattern of six consecutive digits, so 123456
        /// contains a match while a formatted value such as 12-34-56 has no six-digit run.
        /// </summary>
        [Column("wk_bksort"), Display(Name = "Bank Sort Code")]
        [OperaRegularExpression("[0-9]{6}", ErrorMessage = @"Value of Bank Sort Code (BankSortCode) does not match the required text pattern")]
        public virtual string BankSortCode { get; set; }

        /// <summary>
        /// Obsolete with its error flag set turns any use of this property into a compile error,
        /// and NotMapped keeps it out of the table; the same pairing follows every column in this
        /// region.
        /// </summary>
        [NotMapped, Obsolete(@"Use property 'BankSortCode' instead.", true)]
        public virtual string _wk_bksort { get; set; }

        [Column("wk_bkname"), Display(Name = "Bank Name")]
        public virtual string BankName { get; set; }

        [NotMapped, Obsolete(@"Use property 'BankName' instead.", true)]
        public virtual string _wk_bkname { get; set; }

        [Column("wk_bkbrch"), Display(Name = "Bank Branch")]
        public virtual string BankBranch { get; set; }

        [NotMapped, Obsolete(@"Use property 'BankBranch' instead.", true)]
        public virtual string _wk_bkbrch { get; set; }

        /// <summary>
        /// The five address lines map in order to wk_addrs1 through wk_addrs5, and Into copies each
        /// one under its own Fields member.
        /// </summary>
        [Column("wk_addrs1"), Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get; set; }

        [NotMapped, Obsolete(@"Use property 'AddressLine1' instead.", true)]
        public virtual string _wk_addrs1 { get; set; }

        [Column("wk_addrs2"), Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get; set; }

        [NotMapped, Obsolete(@"Use property 'AddressLine2' instead.", true)]
        public virtual string _wk_addrs2 { get; set; }

        [Column("wk_addrs3"), Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get; set; }

        [NotMapped, Obsolete(@"Use property 'AddressLine3' instead.", true)]
        public virtual string _wk_addrs3 { get; set; }

        [Column("wk_addrs4"), Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get; set; }

        [NotMapped, Obsolete(@"Use property 'AddressLine4' instead.", true)]
        public virtual string _wk_addrs4 { get; set; }

        [Column("wk_addrs5"), Display(Name = "Address Line 5")]
        public virtual string AddressLine5 { get; set; }

        [NotMapped, Obsolete(@"Use property 'AddressLine5' instead.", true)]
        public virtual string _wk_addrs5 { get; set; }

        [Column("wk_pcode"), Display(Name = "Post Code")]
        public virtual string PostCode { get; set; }

        [NotMapped, Obsolete(@"Use property 'PostCode' instead.", true)]
        public virtual string _wk_pcode { get; set; }

        [Column("wk_telno"), Display(Name = "Telephone Number")]
        public virtual string TelephoneNumber { get; set; }

        [NotMapped, Obsolete(@"Use property 'TelephoneNumber' instead.", true)]
        public virtual string _wk_telno { get; set; }

        [Column("wk_contact"), Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [NotMapped, Obsolete(@"Use property 'Contact' instead.", true)]
        public virtual string _wk_contact { get; set; }

        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete(@"Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Neither constructor creates this collection, so it is null on a fresh instance until
        /// something assigns or loads it; CopyRecord does not copy it.
        /// </summary>
        [Display(Name = "Collection of Employees")]
        public virtual ICollection<PayrollEmployee> PayrollEmployees { get; set; }

        /// <summary>
        /// Like PayrollEmployees, this collection is not created by the constructors and is not
        /// part of CopyRecord.
        /// </summary>
        [Display(Name = "Collection of Options")]
        public virtual ICollection<PayrollOption> PayrollOptions { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Translates the stored short: 1 gives Active, 2 gives Deleted, 3 gives Transaction, and
        /// any other value gives UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short RecordStatus_Active = 1, RecordStatus_Deleted = 2, RecordStatus_System = 3;

                if (RecordStatus == RecordStatus_Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatus_Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatus_System)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written, as 1 and 2; any other enum value leaves
            // RecordStatus unchanged.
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
        /// <summary>
        /// Helper class used to control which fields are copied in the CopyRecord method.
        /// </summary>
        public class PayrollBankDetailCopyRecordRequest
        {
            /// <summary>
            /// The source entity that Into reads from; it is fixed at construction.
            /// </summary>
            private PayrollBankDetail ParentEntity { get; set; }
            private PayrollBankDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is copied, and an empty exclude list
            /// withholds nothing.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollBankDetailCopyRecordRequest(PayrollBankDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Fields to be included in the deep copying.
            /// </summary>
            /// <param name="field">At least one field should be passed in to included in copying.</param>
            /// <param name="fields">Subsequent fields that are to be included in copying.</param>
            public PayrollBankDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier inclusion list: WithFields(Fields.BankName,
                // Fields.PostCode) gives [PostCode, BankName], and a second WithFields call
                // discards that list. The order and duplicates do not matter, because Into only
                // tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Fields to be excluded in the deep copying.
            /// </summary>
            /// <param name="field">Field to be excluded in copying.</param>
            /// <param name="fields">Subsequent fields that are to be excluded in copying.</param>
            public PayrollBankDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusion list rather than merging with it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the available fields from the parent entity into the passed-in entity.
            /// </summary>
            /// <param name="template">The template entity whose fields are to be copied to.</param>
            public void Into(PayrollBankDetail template)
            {
                // Every line applies the same test: a field is copied when it is not excluded and
                // the include list is empty or contains it, so exclusion overrides inclusion.
                // Example: WithFields(Fields.BankName,
                // Fields.Contact).ExceptFields(Fields.Contact) copies only BankName, and all other
                // template fields stay as they were.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(Fields.AddressLine5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine5))) template.AddressLine5 = ParentEntity.AddressLine5;
                if (!ExcludedFields.Contains(Fields.BankBranch) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankBranch))) template.BankBranch = ParentEntity.BankBranch;
                if (!ExcludedFields.Contains(Fields.BankName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankName))) template.BankName = ParentEntity.BankName;
                // The sort code is copied as stored, without running the six-digit pattern check.
                if (!ExcludedFields.Contains(Fields.BankSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankSortCode))) template.BankSortCode = ParentEntity.BankSortCode;
                if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact))) template.Contact = ParentEntity.Contact;
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
                // RecordStatus is copied as the raw short, so a source status of 3 carries over
                // even though the RecordStatusType setter cannot write 3.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TelephoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TelephoneNumber))) template.TelephoneNumber = ParentEntity.TelephoneNumber;
            }

            /// <summary>
            /// Deep-copies available fields from parent entity to a new instance of PayrollBankDetail entity.
            /// </summary>
            /// <returns>Deep-copied instance of entity.</returns>
            public PayrollBankDetail AsPayrollBankDetail()
            {
                // With a parent context, the new entity comes from that context's
                // GetNewPayrollBankDetail(false, true). Without one it is a bare instance, so
                // skipped text columns stay null, dates stay at DateTime.MinValue and RecordStatus
                // stays 0.
                PayrollBankDetail entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollBankDetail(false, true) : new PayrollBankDetail();
                Into(entity);
                return entity;
            }
        }
        /// <summary>
        /// Defines the available fields that can be used for copying in the CopyRecord method.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into checks only these twelve members, so a new column needs a member here and a
            /// matching line in Into before it can be copied.
            /// </summary>
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            AddressLine5,
            BankBranch,
            BankName,
            BankSortCode,
            Contact,
            PostCode,
            RecordStatus,
            TelephoneNumber
        }

        #endregion
    }
}
