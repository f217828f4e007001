/*
 * Maps one payee row of the "apname" table to a class whose string, date and status properties are
 * bound to columns, and adds typed links to recurring and transaction line records. A new record
 * is built through the context-aware constructor, which can fill every column with defaults and
 * give the record a new id. CopyRecord starts a copy request from this entity; WithFields and
 * ExceptFields narrow which fields it carries, and Into writes them onto an existing entity while
 * AsCashbookPayeeName makes a new one and fills it. RecordStatusType reads the stored short status
 * as an enum and can write back only two of its values.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    /// <summary>
    /// The Table attribute and both table-name methods all name "apname", so a change to one must
    /// be made to all three. ParentContext, RecordId, Now and NewId are used here without being
    /// declared in this class, so they come from CoreModelClass.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.TableAttribute("apname")]
    [System.Diagnostics.DebuggerDisplay("CashbookPayeeName [PayeeCode={PayeeCode}, Name={Name}]")]
    public class CashbookPayeeName : CoreModelClass
 {
        /// <summary>
        /// Instance override used wherever code holds a CoreModelClass. It returns the same text as
        /// the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "apname";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance to ask.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "apname";
        }

        /// <summary>
        /// Leaves every property unset and ParentContext empty. AsCashbookPayeeName falls back to
        /// this constructor when the source entity has no context.
        /// </summary>
        public CashbookPayeeName()
        {
        }

        /// <summary>
        /// Constructor with optional parameters to automatically set default values and/or set a new record id.
        /// </summary>
        /// <param name="parentContext">Parent database context in which to use the object.</param>
        /// <param name="setDefaultValues">Set the record fields to their default values.</param>
        /// <param name="setRecordNewId">Set the record id to a new record id.</param>
        public CashbookPayeeName(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the optional steps run. It is kept on the entity, so a
            // later CopyRecord from it can use it in AsCashbookPayeeName to create the copy
            // through the database.
            ParentContext = parentContext;
            // SetDefaultValues never touches RecordId and SetNewRecordId touches nothing else, so
            // the two flags act independently in any combination.
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set the default values for the entity.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every text column is set to an empty string rather than left null. Neither the
            // required checks on PayeeCode and Name nor the pattern checks see a null value after
            // this method has run.
            PayeeCode = "";
            Name = "";
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            PostCode = "";
            Telephone = "";
            Facsimile = "";
            Contact = "";
            SortCode = "";
            AccountNo = "";
            Key1Field = "";
            Key2Field = "";
            Key3Field = "";
            Key4Field = "";
            Memo = "";
            BankReference = "";
            RefRollNumber = "";
            BacsReference = "";
            Bic = "";
            Iban = "";
            PayeeEmail = "";
            PayeeWebSite = "";
            SepaPayeeName = "";
            StreetName = "";
            CityTown = "";
            SepaPostCode = "";
            SepaCountryCode = "";
            // Both timestamps are taken from the inherited Now, so a new record starts with
            // creation and modification dates set rather than the DateTime default.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set new record id.
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId has no member in Fields, so a copy request never overwrites it. A copy
            // keeps the id it was created with.
            RecordId = NewId();
        }

        /// <summary>
        /// Start copying from this entity.
        /// </summary>
        public CashbookPayeeNameCopyRecordRequest CopyRecord()
        {
            // Only binds this entity as the source. Nothing is copied until Into or
            // AsCashbookPayeeName is called on the returned request, so WithFields and
            // ExceptFields can be chained in between.
            return new CashbookPayeeNameCopyRecordRequest(this);
        }


        #region POCO properties
#pragma warning disable 1591

        /// <summary>
        /// Required as text, so an empty default from SetDefaultValues still has to be replaced
        /// before the record passes validation. It is also copied by default, so copies share the
        /// source's payee code unless it is excluded.
        /// </summary>
        [Column("an_payee")]
        [Display(Name = "Payee")]
        [OperaRequired(ErrorMessage = "Payee must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PayeeCode { get; set; }

        /// <summary>
        /// Because Obsolete is marked as an error, any reference to this alias stops compilation.
        /// NotMapped keeps Entity Framework from looking for a column for it. Every
        /// underscore-named property below follows the same pattern.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PayeeCode' instead.", true)]
        public virtual string _an_payee { get; set; }
        [Column("an_name")]
        [Display(Name = "Name")]
        [OperaRequired(ErrorMessage = "Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Name { get; set; }

        [NotMapped, Obsolete("Use property 'Name' instead.", true)]
        public virtual string _an_name { get; set; }
        [Column("an_addr1")]
        [Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _an_addr1 { get; set; }
        [Column("an_addr2")]
        [Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _an_addr2 { get; set; }
        [Column("an_addr3")]
        [Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _an_addr3 { get; set; }
        [Column("an_addr4")]
        [Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get; set; }

        [NotMapped, Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _an_addr4 { get; set; }
        [Column("an_pstcode")]
        [Display(Name = "Post Code")]
        public virtual string PostCode { get; set; }

        [NotMapped, Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _an_pstcode { get; set; }
        [Column("an_teleno")]
        [Display(Name = "Telephone")]
        public virtual string Telephone { get; set; }

        [NotMapped, Obsolete("Use property 'Telephone' instead.", true)]
        public virtual string _an_teleno { get; set; }
        [Column("an_faxno")]
        [Display(Name = "Facsimile")]
        public virtual string Facsimile { get; set; }

        [NotMapped, Obsolete("Use property 'Facsimile' instead.", true)]
        public virtual string _an_faxno { get; set; }
        [Column("an_contact")]
        [Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [NotMapped, Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _an_contact { get; set; }
        /// <summary>
        /// The whole text must match, so "x12-34-56y" fails. An empty string passes or fails
        /// according to how OperaRegularExpression treats empty values.
        /// </summary>
        [Column("an_sort")]
        [Display(Name = "Sort Code")]
        [OperaRegularExpression(@"[0-9]{2}-[0-9]{2}-[0-9]{2}", ErrorMessage = "Value of Sort Code (SortCode) does not match the required text pattern")]
        public virtual string SortCode { get; set; }

        [NotMapped, Obsolete("Use property 'SortCode' instead.", true)]
        public virtual string _an_sort { get; set; }
        [Column("an_number")]
        [Display(Name = "Account No")]
        public virtual string AccountNo { get; set; }

        [NotMapped, Obsolete("Use property 'AccountNo' instead.", true)]
        public virtual string _an_number { get; set; }
        [Column("an_key1")]
        [Display(Name = "Key 1 Field")]
        public virtual string Key1Field { get; set; }

        [NotMapped, Obsolete("Use property 'Key1Field' instead.", true)]
        public virtual string _an_key1 { get; set; }
        [Column("an_key2")]
        [Display(Name = "Key 2 Field")]
        public virtual string Key2Field { get; set; }

        [NotMapped, Obsolete("Use property 'Key2Field' instead.", true)]
        public virtual string _an_key2 { get; set; }
        [Column("an_key3")]
        [Display(Name = "Key 3 Field")]
        public virtual string Key3Field { get; set; }

        [NotMapped, Obsolete("Use property 'Key3Field' instead.", true)]
        public virtual string _an_key3 { get; set; }
        [Column("an_key4")]
        [Display(Name = "Key 4 Field")]
        public virtual string Key4Field { get; set; }

        [NotMapped, Obsolete("Use property 'Key4Field' instead.", true)]
        public virtual string _an_key4 { get; set; }
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }
        [Column("an_atpycd")]
        [Display(Name = "Bank Ref.")]
        public virtual string BankReference { get; set; }

        [NotMapped, Obsolete("Use property 'BankReference' instead.", true)]
        public virtual string _an_atpycd { get; set; }
        [Column("an_bsref")]
        [Display(Name = "Ref/Roll No.")]
        public virtual string RefRollNumber { get; set; }

        [NotMapped, Obsolete("Use property 'RefRollNumber' instead.", true)]
        public virtual string _an_bsref { get; set; }
        [Column("an_bsname")]
        [Display(Name = "BACS Ref.")]
        public virtual string BacsReference { get; set; }

        [NotMapped, Obsolete("Use property 'BacsReference' instead.", true)]
        public virtual string _an_bsname { get; set; }
        /// <summary>
        /// Needs six capitals, then a letter or a digit from 2 to 9, then a letter other than O or
        /// any digit, then an optional three-character branch and trailing spaces. For example
        /// "ABCDGB2L" and "ABCDGB2LXXX" match, but "ABCDGB1L" fails at the seventh character.
        /// </summary>
        [Column("an_bic")]
        [Display(Name = "BIC")]
        [OperaRegularExpression(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
        public virtual string Bic { get; set; }

        [NotMapped, Obsolete("Use property 'Bic' instead.", true)]
        public virtual string _an_bic { get; set; }
        /// <summary>
        /// Needs two capitals, two digits, then 1 to 30 letters or digits, with spaces allowed only
        /// at the end. "GB12ABCD1234" matches, but "GB12 ABCD1234" fails because a space directly
        /// after the check digits leaves no room for the required alphanumeric run.
        /// </summary>
        [Column("an_iban")]
        [Display(Name = "IBAN")]
        [OperaRegularExpression(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
        public virtual string Iban { get; set; }

        [NotMapped, Obsolete("Use property 'Iban' instead.", true)]
        public virtual string _an_iban { get; set; }
        [Column("an_email")]
        [Display(Name = "Payee Email")]
        [OperaRegularExpression(@"^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}$", ErrorMessage = "Value of Payee Email (PayeeEmail) does not match the required text pattern")]
        public virtual string PayeeEmail { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeEmail' instead.", true)]
        public virtual string _an_email { get; set; }
        [Column("an_wwwpage")]
        [Display(Name = "Payee Web Site")]
        public virtual string PayeeWebSite { get; set; }

        [NotMapped, Obsolete("Use property 'PayeeWebSite' instead.", true)]
        public virtual string _an_wwwpage { get; set; }
        [Column("an_sepayee")]
        [Display(Name = "SEPA Payee Name")]
        public virtual string SepaPayeeName { get; set; }

        [NotMapped, Obsolete("Use property 'SepaPayeeName' instead.", true)]
        public virtual string _an_sepayee { get; set; }
        [Column("an_sepstnm")]
        [Display(Name = "Street Name")]
        public virtual string StreetName { get; set; }

        [NotMapped, Obsolete("Use property 'StreetName' instead.", true)]
        public virtual string _an_sepstnm { get; set; }
        [Column("an_septown")]
        [Display(Name = "City/Town")]
        public virtual string CityTown { get; set; }

        [NotMapped, Obsolete("Use property 'CityTown' instead.", true)]
        public virtual string _an_septown { get; set; }
        [Column("an_seppstc")]
        [Display(Name = "SEPA Post Code")]
        public virtual string SepaPostCode { get; set; }

        [NotMapped, Obsolete("Use property 'SepaPostCode' instead.", true)]
        public virtual string _an_seppstc { get; set; }
        [Column("an_sepctry")]
        [Display(Name = "SEPA Country Code")]
        public virtual string SepaCountryCode { get; set; }

        [NotMapped, Obsolete("Use property 'SepaCountryCode' instead.", true)]
        public virtual string _an_sepctry { get; set; }
        /// <summary>
        /// Required as a date. Entity instances made with the parameterless constructor leave it
        /// unset until SetDefaultValues runs or a value is loaded.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }
        /// <summary>
        /// Into never copies this value, so a copied record keeps its own modification date.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }
        /// <summary>
        /// The stored short is read by RecordStatusType: 1, 2 and 3 have names there, and any other
        /// value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion

        #region Navigation properties
#pragma warning disable 1591

        /// <summary>
        /// Neither constructor assigns this collection, and Into does not copy it. On a new or
        /// copied entity it holds whatever the context supplies, or null when created without one.
        /// </summary>
        [Display(Name = "Collection of Recurring Trans")]
        public virtual ICollection<CashbookRecurringTransaction> CashbookRecurringTrans { get; set; }

        /// <summary>
        /// Like the collection above, it is outside the copy request, so a copy made from this
        /// entity gets none of the source's transaction lines.
        /// </summary>
        [Display(Name = "Collection of Transactions Lines")]
        public virtual ICollection<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }
        #endregion

        #region Calculated properties
#pragma warning disable 1591

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The three codes the getter knows. For example, a stored 3 returns Transaction,
                // while 0 or 4 fall through to UnknownType.
                var active = (short)1;
                var deleted = (short)2;
                var transaction = (short)3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so reading the property back afterwards returns the earlier
            // type.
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
        #endregion

        #region Two-part copy-record request class
        /// <summary>
        /// Copy record request class for 'CashbookPayeeName'.
        /// </summary>
        public class CashbookPayeeNameCopyRecordRequest
        {
            /// <summary>
            /// The record the values are read from. It is set once by the constructor and never
            /// replaced, so one request always copies from the same entity.
            /// </summary>
            private CashbookPayeeName ParentEntity { get; set; }
            private CashbookPayeeName TemplateSalesAccount { get; set; }

            /// <summary>
            /// List of included fields. If empty (default), all fields will be included.
            /// If at least one entry exists, only those fields will be included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// List of excluded fields. By default empty.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Starts with both field lists empty, which means every member of Fields is copied.
            /// </summary>
            public CashbookPayeeNameCopyRecordRequest(CashbookPayeeName entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify list of fields to be copied.
            /// </summary>
            /// <param name="fields">List of fields to be copied; all other fields will be excluded.</param>
            public CashbookPayeeNameCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it, so calling
                // WithFields twice keeps only the second call's fields. The separate first
                // parameter makes at least one field required. Duplicates are harmless because
                // Into only tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specify list of fields to be excluded from copy.
            /// </summary>
            /// <param name="fields">List of fields to be excluded; all other fields will be copied.</param>
            public CashbookPayeeNameCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier list. Exclusion is tested first in Into, so a field
                // that is both included and excluded is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Execute copy record request with specified entity as the copy target.
            /// </summary>
            public void Into(CashbookPayeeName template)
            {
                // Each field is copied only when it is not excluded and the include list is either
                // empty or names it. For example, WithFields(Name,
                // PostCode).ExceptFields(PostCode) copies only Name. Fields outside the enum, such
                // as the id and both dates, are left as the target had them.
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.AccountNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.AccountNo)))
                    template.AccountNo = ParentEntity.AccountNo;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.AddressLine1)))
                    template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.AddressLine2)))
                    template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.AddressLine3)))
                    template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.AddressLine4)))
                    template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.BacsReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.BacsReference)))
                    template.BacsReference = ParentEntity.BacsReference;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.BankReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.BankReference)))
                    template.BankReference = ParentEntity.BankReference;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Bic) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Bic)))
                    template.Bic = ParentEntity.Bic;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.CityTown) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.CityTown)))
                    template.CityTown = ParentEntity.CityTown;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Contact)))
                    template.Contact = ParentEntity.Contact;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Facsimile) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Facsimile)))
                    template.Facsimile = ParentEntity.Facsimile;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Iban) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Iban)))
                    template.Iban = ParentEntity.Iban;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Key1Field)))
                    template.Key1Field = ParentEntity.Key1Field;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Key2Field)))
                    template.Key2Field = ParentEntity.Key2Field;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Key3Field)))
                    template.Key3Field = ParentEntity.Key3Field;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Key4Field)))
                    template.Key4Field = ParentEntity.Key4Field;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Name)))
                    template.Name = ParentEntity.Name;
                // Included by default, so a plain copy carries the same payee code as its source
                // unless PayeeCode is excluded or changed afterwards.
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.PayeeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.PayeeCode)))
                    template.PayeeCode = ParentEntity.PayeeCode;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.PayeeEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.PayeeEmail)))
                    template.PayeeEmail = ParentEntity.PayeeEmail;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.PayeeWebSite) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.PayeeWebSite)))
                    template.PayeeWebSite = ParentEntity.PayeeWebSite;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.PostCode)))
                    template.PostCode = ParentEntity.PostCode;
                // The raw short is copied, so a status of 3 or an unnamed value carries over even
                // though the RecordStatusType setter cannot write it.
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.RefRollNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.RefRollNumber)))
                    template.RefRollNumber = ParentEntity.RefRollNumber;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.SepaCountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.SepaCountryCode)))
                    template.SepaCountryCode = ParentEntity.SepaCountryCode;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.SepaPayeeName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.SepaPayeeName)))
                    template.SepaPayeeName = ParentEntity.SepaPayeeName;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.SepaPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.SepaPostCode)))
                    template.SepaPostCode = ParentEntity.SepaPostCode;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.SortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.SortCode)))
                    template.SortCode = ParentEntity.SortCode;
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.StreetName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.StreetName)))
                    template.StreetName = ParentEntity.StreetName;
                // The last of the field checks, which follow the alphabetical order of Fields.
                // Each check is independent, so their order does not change the result.
                if (!ExcludedFields.Contains(CashbookPayeeName.Fields.Telephone) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookPayeeName.Fields.Telephone)))
                    template.Telephone = ParentEntity.Telephone;
            }

            /// <summary>
            /// Execute copy record request to create new entity.
            /// </summary>
            public CashbookPayeeName AsCashbookPayeeName()
            {
                // With a context, the new entity comes from that context's GetNewCashbookPayeeName
                // with the arguments false and true. The cast throws if the stored context is not
                // a CompanyDatabase. Without a context, the parameterless constructor is used, so
                // neither defaults nor a new id are applied.
                CashbookPayeeName entity;
                if (ParentEntity.ParentContext != null)
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookPayeeName(false, true);
                else
                    entity = new CashbookPayeeName();

                // Applies the same include and exclude rules as a direct Into call, so fields
                // filtered out keep whatever value the creation step gave the new entity.
                Into(entity);

                return entity;
            }
        }

        /// <summary>
        /// Enumeration list of available fields for the entity.
        /// </summary>
        public enum Fields
        {
/// <summary>
/// Lists every field the copy request can move. A new column property is never copied until it is
/// added here and given a matching check in Into.
/// </summary>
AccountNo, AddressLine1, AddressLine2, AddressLine3, AddressLine4, BacsReference, BankReference, Bic, CityTown, Contact, Facsimile, Iban, Key1Field, Key2Field, Key3Field, Key4Field, Memo, Name, PayeeCode, PayeeEmail, PayeeWebSite, PostCode, RecordStatus, RefRollNumber, SepaCountryCode, SepaPayeeName, SepaPostCode, SortCode, StreetName, Telephone
        }
        #endregion
    }
}
