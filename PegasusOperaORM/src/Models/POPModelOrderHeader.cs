/*
 * Maps one row of the dmhead table to a model. Each property carries its column name, a display
 * label and, for some numeric columns, a validation range; navigation properties reach the
 * purchase account, the exchange-rate entity and the model order lines. A context-bound instance
 * comes from the three-argument constructor, which can fill defaults and assign a fresh record id.
 * RecordStatusType turns the raw RecordStatus short into the shared status enum and back.
 * CopyRecord starts a fluent request: WithFields and ExceptFields narrow which Fields members are
 * copied, then Into writes them onto an existing header or AsPOPModelOrderHeader writes them onto
 * a new one.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    //db col   to      EF IMPORT MODEL
    //char     ->      System.String
    //varchar  ->      System.String
    //longchar ->      System.String
    //text     ->      System.String
    //binary   ->      System.Boolean
    //numeric  ->      System.Decimal
    //date     ->      System.DateTime
    //time     ->      System.DateTime

    #region POPModelOrderHeader [DATABASE TABLE]

    /// <summary>
    /// POPModelOrderHeader [Database Table]
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmhead")]
    [System.Diagnostics.DebuggerDisplay("POPModelOrderHeader [ModelReference={ModelReference}]")]
    public class POPModelOrderHeader : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        #region PARENT CONTEXT OVERRIDES

        /// <summary>
        /// GetTableName
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Returns the same literal as the Table attribute and GetDatabaseTableName. If the
            // table name changes, all three must change together so that instance and static
            // lookups still agree with the mapping.
            return "dmhead";
        }



        /// <summary>
        /// GetDatabaseTableName
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // Static counterpart of GetTableName for callers that have no instance. It reads no
            // state, so it returns the same name whether or not a context has been set.
            return "dmhead";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// POPModelOrderHeader
        /// </summary>
        public POPModelOrderHeader()
        {
        }



        /// <summary>
        /// POPModelOrderHeader
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public POPModelOrderHeader(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored first, so the instance is bound to its database before either optional step
            // runs. AsPOPModelOrderHeader later reads this same ParentContext to decide how a copy
            // is created.
            this.ParentContext = parentContext;

            // The two flags are independent. Passing false for both leaves every string null,
            // every number zero and RecordStatus at 0, which RecordStatusType reports as
            // UnknownType.
            if (setDefaultValues) this.SetDefaultValues();
            // Without this flag nothing in this class assigns RecordId.
            if (setRecordNewId) this.SetNewRecordId();
        }

        #endregion

        #region Functions

        /// <summary>
        /// SetDefaultValues
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column is reset to an empty string rather than null. The decimal, bool
            // and nullable date columns (OverallDiscount, ExchangeRate, MultiplyIndicator,
            // DecimalPlaces, TotalValue, BinaryImage, DateCreated, DateLastAmendment,
            // DateRequired) are not touched here. On a fresh instance they stay 0, false and null;
            // on a reused instance they keep whatever they already held.
            this.ModelReference = "";
            this.PurchaseAccountCode = "";
            this.IntendedWarehouseReference = "";
            this.DeliveryName = "";
            this.DeliveryAddress1 = "";
            this.DeliveryAddress2 = "";
            this.DeliveryAddress3 = "";
            this.DeliveryAddress4 = "";
            this.DeliveryPostCode = "";
            this.DeliveryPhoneNumber = "";
            this.DeliveryFaxNumber = "";
            this.Contact = "";
            this.NarrativeLine1 = "";
            this.NarrativeLine2 = "";
            this.CurrencyCode = "";
            // The time columns are typed as strings in this class, so they get the same
            // empty-string default as the text columns.
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.Comments = "";
            this.TextImage = "";
            this.Reference = "";
            // These two are the date columns marked OperaRequired with DateType, so a record built
            // with defaults has a value in both. Both values come from the base-class Now helper.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Goes through the RecordStatusType setter, which stores 1 in RecordStatus, the third
            // OperaRequired column.
            this.RecordStatusType = Core.RecordStatusTypes.Active;
        }



        /// <summary>
        /// SetNewRecordId
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again on an existing instance overwrites its RecordId with whatever
            // NewId returns.
            this.RecordId = NewId();
        }


        
        /// <summary>
        /// CopyRecord
        /// </summary>
        /// <returns></returns>
        public POPModelOrderHeaderCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this instance, not a snapshot, so values are read
            // only when Into runs. For example, if Contact is changed between CopyRecord and Into,
            // the copy gets the new Contact.
            return new POPModelOrderHeaderCopyRecordRequest(this);
        }
        
        #endregion

        #region Fields

        /// <summary>
        /// Column ties the property to dc_ref and Display supplies its label. The class-level
        /// DebuggerDisplay shows this value when a header is inspected in the debugger.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Model Reference")]
        public virtual string ModelReference { get; set; }

        /// <summary>
        /// Each mapped property has an underscore twin named after the raw column. The twin is
        /// NotMapped, so the ORM ignores it. Obsolete with error set to true turns any use of it
        /// into a compile error that names the property to use instead.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ModelReference' instead.", true)]
        public virtual string _dc_ref { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_account")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supplier")]
        public virtual string PurchaseAccountCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _dc_account { get; set; }

        /// <summary>
        /// Range is a DataAnnotations rule, checked only when the model is validated. Assignment
        /// itself accepts any decimal, so a value such as 100000 is stored until a validator
        /// rejects it against the -9999 to 99999 limits.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_odisc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Overall Discount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscount { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _dc_odisc { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_cwcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Intended Warehouse")]
        public virtual string IntendedWarehouseReference { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _dc_cwcode { get; set; }

        /// <summary>
        /// Delivery name, the four address lines, post code, phone and fax are separate text
        /// columns. None of them declares a length or range limit here.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delnam")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Name")]
        public virtual string DeliveryName { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryName' instead.", true)]
        public virtual string _dc_delnam { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Address 1")]
        public virtual string DeliveryAddress1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryAddress1' instead.", true)]
        public virtual string _dc_delad1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Address 2")]
        public virtual string DeliveryAddress2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryAddress2' instead.", true)]
        public virtual string _dc_delad2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Address 3")]
        public virtual string DeliveryAddress3 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryAddress3' instead.", true)]
        public virtual string _dc_delad3 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Address 4")]
        public virtual string DeliveryAddress4 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryAddress4' instead.", true)]
        public virtual string _dc_delad4 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_deladpc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Post Code")]
        public virtual string DeliveryPostCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryPostCode' instead.", true)]
        public virtual string _dc_deladpc { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_deltele")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Phone No.")]
        public virtual string DeliveryPhoneNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryPhoneNumber' instead.", true)]
        public virtual string _dc_deltele { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delfax")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Fax Number")]
        public virtual string DeliveryFaxNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryFaxNumber' instead.", true)]
        public virtual string _dc_delfax { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_contact")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _dc_contact { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_narr1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Narrative Line 1")]
        public virtual string NarrativeLine1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _dc_narr1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_narr2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Narrative Line 2")]
        public virtual string NarrativeLine2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _dc_narr2 { get; set; }

        /// <summary>
        /// This is the plain text column. The related exchange-rate entity is reached through the
        /// Currency navigation property further down.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_currcy")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _dc_currcy { get; set; }

        /// <summary>
        /// Under validation ExchangeRate accepts values from -9999999999 to 99999999999. Like the
        /// other decimals, it is left at 0 by SetDefaultValues on a new instance.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_exrate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Exchange Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _dc_exrate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_exmult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Multiply Indicator")]
        public virtual bool MultiplyIndicator { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'MultiplyIndicator' instead.", true)]
        public virtual bool _dc_exmult { get; set; }

        /// <summary>
        /// DecimalPlaces is typed decimal, but its Range allows only 0 to 9. So 2.5 passes the
        /// range check while 10 fails it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_dplace")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Decimal Places")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _dc_dplace { get; set; }

        /// <summary>
        /// Validation range for TotalValue is -99999999999 to 999999999999. Nothing in this class
        /// computes it from the order lines; it is a stored column like the rest.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_totval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Total Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalValue { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TotalValue' instead.", true)]
        public virtual decimal _dc_totval { get; set; }

        /// <summary>
        /// Nullable, so a row with no value in sq_crdate loads as null. SetDefaultValues leaves it
        /// null on a new instance, unlike the non-nullable RecordCreationDate.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Created")]
        public virtual System.DateTime? DateCreated { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual System.DateTime? _sq_crdate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Last Amendment")]
        public virtual System.DateTime? DateLastAmendment { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual System.DateTime? _sq_amdate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Comments maps to the sq_memo column. The label shown for it is the upper-case Display
        /// name.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "COMMENTS")]
        public virtual string Comments { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_txtrep")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Text Image")]
        public virtual string TextImage { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TextImage' instead.", true)]
        public virtual string _dc_txtrep { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_binrep")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Binary Image")]
        public virtual bool BinaryImage { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'BinaryImage' instead.", true)]
        public virtual bool _dc_binrep { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_ref2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _dc_ref2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("dc_reqdat")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Required")]
        public virtual System.DateTime? DateRequired { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual System.DateTime? _dc_reqdat { get; set; }

        /// <summary>
        /// Non-nullable and marked OperaRequired with DateType. It has no Fields member, so a copy
        /// request never copies it and a copy keeps its own value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Same rules as RecordCreationDate: required, not nullable, and never copied by the copy
        /// request.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw stored status code. RecordStatusType can write only 1 or 2 through its setter, so
        /// any other code has to be assigned here directly.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Virtual, as EF needs for lazy-loading proxies. The copy request never touches any of
        /// these three navigation properties, so a copied header holds only what its creator put
        /// there.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate Currency { get; set; }

        #endregion

        #region Computed Properties

        /// <summary>
        /// RecordStatusType
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public Core.RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Every other value, including
            // the 0 of an instance built without defaults, becomes UnknownType.
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // The property is NotMapped, so the database has no column for it. The Computed
                // attribute lets LINQ queries over it be rewritten into these comparisons on
                // RecordStatus, so the getter should stay a plain expression over mapped columns.
                if (RecordStatus == active) return Core.RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return Core.RecordStatusTypes.Transaction;
                else return Core.RecordStatusTypes.UnknownType;
            }
            // The setter is the reverse map for two of the four enum values only.
            set
            {
                // Assigning Transaction or UnknownType matches no case and there is no default, so
                // RecordStatus is left unchanged. For example, a record at 1 stays Active.
                switch (value)
                {
                    case Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

        #region Copy Record Request Helper

        /// <summary>
        /// Fluent copy request over one source header. Both field lists start empty, and Into
        /// treats empty lists as copy every member of Fields.
        /// </summary>
        public class POPModelOrderHeaderCopyRecordRequest
        {
            /// <summary>
            /// Source of every value Into reads. It is held by reference, so its values are read at
            /// copy time.
            /// </summary>
            private POPModelOrderHeader ParentEntity { get; set; }
            /// <summary>
            /// A list containing the fields to be used in copy operation
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// A list containing the fields to be excluded from copy operation
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// A null entity is stored as given. AsPOPModelOrderHeader then throws
            /// NullReferenceException at once, and Into throws as soon as it copies any field.
            /// </summary>
            public POPModelOrderHeaderCopyRecordRequest(POPModelOrderHeader entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// A list of fields to be used in copy. 
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public POPModelOrderHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces rather than extends the include list: WithFields(Contact) followed by
                // WithFields(Reference) copies only Reference. The required first parameter means
                // this call never leaves the list empty.
                IncludedFields = fields.ToList<Fields>();
                // The first field is appended after the params array, so list order differs from
                // argument order. That is harmless, because Into only tests Contains and repeated
                // entries have no extra effect.
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// A list of fields to be EXCEPTED in copy. 
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public POPModelOrderHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces any earlier exclusions. Exclusion wins over inclusion in Into, so
                // WithFields(Contact, CurrencyCode).ExceptFields(Contact) copies only
                // CurrencyCode.
                ExcludedFields = fields.ToList<Fields>();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy INTO the specified template
            /// </summary>
            /// <param name="template"></param>
            public void Into(POPModelOrderHeader template)
            {
                // Each statement copies one field when that field is not excluded and either no
                // include list was given or the list names it. The statements are independent, so
                // their order has no effect. With both lists empty all 32 Fields members are
                // copied.
                if ((!ExcludedFields.Contains(Fields.BinaryImage)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.BinaryImage))) template.BinaryImage = ParentEntity.BinaryImage; 
                        
                if ((!ExcludedFields.Contains(Fields.Comments)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments; 
                        
                if ((!ExcludedFields.Contains(Fields.Contact)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Contact))) template.Contact = ParentEntity.Contact; 
                        
                if ((!ExcludedFields.Contains(Fields.CurrencyCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode; 
                        
                // Nullable dates are copied even when null, so a source with no DateCreated clears
                // the template's value.
                if ((!ExcludedFields.Contains(Fields.DateCreated)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated; 
                        
                if ((!ExcludedFields.Contains(Fields.DateLastAmendment)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment; 
                        
                if ((!ExcludedFields.Contains(Fields.DateRequired)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DateRequired))) template.DateRequired = ParentEntity.DateRequired; 
                        
                // Decimal and bool values are copied as they are. The Range limits are not checked
                // during the copy.
                if ((!ExcludedFields.Contains(Fields.DecimalPlaces)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = ParentEntity.DecimalPlaces; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryAddress1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryAddress1))) template.DeliveryAddress1 = ParentEntity.DeliveryAddress1; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryAddress2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryAddress2))) template.DeliveryAddress2 = ParentEntity.DeliveryAddress2; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryAddress3)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryAddress3))) template.DeliveryAddress3 = ParentEntity.DeliveryAddress3; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryAddress4)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryAddress4))) template.DeliveryAddress4 = ParentEntity.DeliveryAddress4; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryFaxNumber)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryFaxNumber))) template.DeliveryFaxNumber = ParentEntity.DeliveryFaxNumber; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryName)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryName))) template.DeliveryName = ParentEntity.DeliveryName; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryPhoneNumber)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryPhoneNumber))) template.DeliveryPhoneNumber = ParentEntity.DeliveryPhoneNumber; 
                        
                if ((!ExcludedFields.Contains(Fields.DeliveryPostCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryPostCode))) template.DeliveryPostCode = ParentEntity.DeliveryPostCode; 
                        
                if ((!ExcludedFields.Contains(Fields.ExchangeRate)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate; 
                        
                if ((!ExcludedFields.Contains(Fields.IntendedWarehouseReference)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.IntendedWarehouseReference))) template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference; 
                        
                // With unchanged lists, ModelReference is copied too, so the copy carries the same
                // reference as its source. Exclude it with ExceptFields when the copy should get a
                // different one.
                if ((!ExcludedFields.Contains(Fields.ModelReference)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ModelReference))) template.ModelReference = ParentEntity.ModelReference; 
                        
                if ((!ExcludedFields.Contains(Fields.MultiplyIndicator)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.MultiplyIndicator))) template.MultiplyIndicator = ParentEntity.MultiplyIndicator; 
                        
                if ((!ExcludedFields.Contains(Fields.NarrativeLine1)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NarrativeLine1))) template.NarrativeLine1 = ParentEntity.NarrativeLine1; 
                        
                if ((!ExcludedFields.Contains(Fields.NarrativeLine2)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NarrativeLine2))) template.NarrativeLine2 = ParentEntity.NarrativeLine2; 
                        
                if ((!ExcludedFields.Contains(Fields.OverallDiscount)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OverallDiscount))) template.OverallDiscount = ParentEntity.OverallDiscount; 
                        
                if ((!ExcludedFields.Contains(Fields.PurchaseAccountCode)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode; 
                        
                // RecordStatus is copied as the raw short. A code of 3, which the RecordStatusType
                // setter cannot write, still carries over intact.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus; 
                        
                if ((!ExcludedFields.Contains(Fields.Reference)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference; 
                        
                if ((!ExcludedFields.Contains(Fields.TextImage)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.TextImage))) template.TextImage = ParentEntity.TextImage; 
                        
                if ((!ExcludedFields.Contains(Fields.TimeCreated)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated; 
                        
                if ((!ExcludedFields.Contains(Fields.TimeLastAmendment)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment; 
                        
                if ((!ExcludedFields.Contains(Fields.TotalValue)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.TotalValue))) template.TotalValue = ParentEntity.TotalValue; 
                        
                if ((!ExcludedFields.Contains(Fields.UserCreated)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated; 
                        
                // RecordCreationDate, RecordLastModifiedDate, RecordId and the navigation
                // properties have no Fields member, so Into leaves them as the template already
                // had them.
                if ((!ExcludedFields.Contains(Fields.UserLastAmended)) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended; 
                        
            }

            /// <summary>
            /// Copy AS a new POPModelOrderHeader Entity
            /// </summary>
            /// <returns>POPModelOrderHeader</returns>
            public POPModelOrderHeader AsPOPModelOrderHeader()
            {
                // The target is created before any copying, so that Into can treat it exactly like
                // a caller-supplied template.
                POPModelOrderHeader template;

                // The copy goes through the source header's own context, cast to CompanyDatabase,
                // and its factory is called with false and true. Without a context the result is a
                // bare instance: fields that are not copied stay null, zero or default, and
                // RecordId is not assigned here.
                if (this.ParentEntity.ParentContext != null) 
                    template = ((Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewPOPModelOrderHeader(false, true);
                else
                    template = new POPModelOrderHeader();

                // Into runs after creation, so any value the context factory placed in a selected
                // field is overwritten by the source's value.
                Into(template);
                return template;
            }

        }

        /// <summary>
        /// Each member names one copyable property and is tested by exactly one statement in Into.
        /// A new column needs both a member here and a matching statement there; otherwise it is
        /// never copied.
        /// </summary>
        public enum Fields
        {
            BinaryImage, 
            Comments, 
            Contact, 
            CurrencyCode, 
            DateCreated, 
            DateLastAmendment, 
            DateRequired, 
            DecimalPlaces, 
            DeliveryAddress1, 
            DeliveryAddress2, 
            DeliveryAddress3, 
            DeliveryAddress4, 
            DeliveryFaxNumber, 
            DeliveryName, 
            DeliveryPhoneNumber, 
            DeliveryPostCode, 
            ExchangeRate, 
            IntendedWarehouseReference, 
            ModelReference, 
            MultiplyIndicator, 
            NarrativeLine1, 
            NarrativeLine2, 
            OverallDiscount, 
            PurchaseAccountCode, 
            /// <summary>
            /// RecordStatus has a member and is copyable, whereas the two required audit dates do
            /// not.
            /// </summary>
            RecordStatus, 
            Reference, 
            TextImage, 
            TimeCreated, 
            TimeLastAmendment, 
            TotalValue, 
            UserCreated, 
            UserLastAmended
        }

        #endregion
    }

    #endregion
}
