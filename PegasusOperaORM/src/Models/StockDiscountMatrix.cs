using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table and Column attributes bind each property to the cdisc table. Renaming a column
    /// string breaks the mapping, while renaming the property only breaks callers. The obsolete
    /// underscore properties are marked NotMapped and raise a compile error on any use.
    /// </summary>
    [Table("cdisc")]
    [DebuggerDisplay("StockDiscountMatrix [DiscountCode={DiscountCode}, Description={Description}]")]
    public class StockDiscountMatrix : CoreModelClass
    {
       /// <summary>
       /// The table name returned here must match the Table attribute on the class. Both are the
       /// fixed literal, and neither is read from the context.
       /// </summary>
       public override string GetTableName()
        {
            return "cdisc";
        }

        /// <summary>
        /// Return the database table name (NOT FROM CONTEXT!).
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // This static twin lets callers get the table name without an instance. It must stay
            // equal to GetTableName and the Table attribute.
            return "cdisc";
        }

        /// <summary>
        /// Create a new parameterless instance of a StockDiscountMatrix object.
        /// </summary>
        public StockDiscountMatrix()
            : base()
        {
        }

        /// <summary>
        /// Create a new instance of a StockDiscountMatrix object.
        /// </summary>
        public StockDiscountMatrix(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : base()
        {
            // The context is set before the defaults and id so that anything reading ParentContext
            // during those steps sees it. AsStockDiscountMatrix also relies on it to choose how
            // copies are created.
            this.ParentContext = parentContext;

            // The two flags are independent. Passing false for both gives an object whose strings
            // are null, whose RecordStatus is 0 and whose dates are DateTime's default. The
            // required-field checks on those members would then fail.
            if (setDefaultValues)
            {
                this.SetDefaultValues();
            }
            // The id is assigned after the defaults because SetDefaultValues does not touch
            // RecordId, so the order does not lose it.
            if (setRecordNewId)
            {
                this.SetNewRecordId();
            }
        }

        /// <summary>
        /// Set some default values that OPERA would ordinarily do when creating a new record.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null are set here. The required-text checks on
            // DiscountCode and Description still expect real values before saving.
            DiscountCode = "";
            Description = "";
            // LastUpdatedDate is left null while its time partner is set to an empty string, so a
            // new record carries no last-update stamp.
            LastUpdatedTime = "";
            // Now() is called twice, so the creation and modified dates can differ by a tick. Code
            // comparing them for equality should not assume they match.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the stored code that RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set a new unique sequential ID guid for the RecordId property.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId. Calling it on a record already in the database
            // gives it a new identity in memory.
            RecordId = NewId();
        }

        /// <summary>
        /// Creates a copy of this record, optionally excluding certain fields. A new record is returned (not saved to the database!).
        /// </summary>
        public StockDiscountMatrixCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this record, not a snapshot. Values are read only
            // when Into or AsStockDiscountMatrix runs.
            var result = new StockDiscountMatrixCopyRecordRequest(this);
            return result;
        }


        /// <summary>
        /// Object model of sd_code
        /// </summary>
        [Column("sd_code")]
        [Display(Name = "Discount Code")]
        [OperaRequired(ErrorMessage = "Discount Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DiscountCode { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DiscountCode' instead.", true)]
        public virtual string _sd_code {get;set;}
        /// <summary>
        /// Object model of sd_desc
        /// </summary>
        [Column("sd_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_desc
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _sd_desc {get;set;}
        /// <summary>
        /// Object model of sd_disc
        /// </summary>
        [Column("sd_disc")]
        [Display(Name = "Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_disc
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Discount' instead.", true)]
        public virtual decimal _sd_disc {get;set;}
        /// <summary>
        /// Object model of sd_quan1
        /// </summary>
        [Column("sd_quan1")]
        [Display(Name = "Qty Brk 1")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak1 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan1
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak1' instead.", true)]
        public virtual decimal _sd_quan1 {get;set;}
        /// <summary>
        /// Object model of sd_qdis1
        /// </summary>
        [Column("sd_qdis1")]
        [Display(Name = "Qty Brk 1 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak1Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis1
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak1Discount' instead.", true)]
        public virtual decimal _sd_qdis1 {get;set;}
        /// <summary>
        /// Object model of sd_quan2
        /// </summary>
        [Column("sd_quan2")]
        [Display(Name = "Qty Brk 2")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak2 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan2
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak2' instead.", true)]
        public virtual decimal _sd_quan2 {get;set;}
        /// <summary>
        /// Object model of sd_qdis2
        /// </summary>
        [Column("sd_qdis2")]
        [Display(Name = "Qty Brk 2 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak2Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis2
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak2Discount' instead.", true)]
        public virtual decimal _sd_qdis2 {get;set;}
        /// <summary>
        /// Object model of sd_quan3
        /// </summary>
        [Column("sd_quan3")]
        [Display(Name = "Qty Brk 3")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak3 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan3
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak3' instead.", true)]
        public virtual decimal _sd_quan3 {get;set;}
        /// <summary>
        /// Object model of sd_qdis3
        /// </summary>
        [Column("sd_qdis3")]
        [Display(Name = "Qty Brk 3 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak3Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis3
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak3Discount' instead.", true)]
        public virtual decimal _sd_qdis3 {get;set;}
        /// <summary>
        /// Object model of sd_quan4
        /// </summary>
        [Column("sd_quan4")]
        [Display(Name = "Qty Brk 4")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak4 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan4
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak4' instead.", true)]
        public virtual decimal _sd_quan4 {get;set;}
        /// <summary>
        /// Object model of sd_qdis4
        /// </summary>
        [Column("sd_qdis4")]
        [Display(Name = "Qty Brk 4 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak4Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis4
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak4Discount' instead.", true)]
        public virtual decimal _sd_qdis4 {get;set;}
        /// <summary>
        /// Object model of sd_quan5
        /// </summary>
        [Column("sd_quan5")]
        [Display(Name = "Qty Brk 5")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak5 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan5
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak5' instead.", true)]
        public virtual decimal _sd_quan5 {get;set;}
        /// <summary>
        /// Object model of sd_qdis5
        /// </summary>
        [Column("sd_qdis5")]
        [Display(Name = "Qty Brk 5 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak5Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis5
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak5Discount' instead.", true)]
        public virtual decimal _sd_qdis5 {get;set;}
        /// <summary>
        /// Object model of sd_quan6
        /// </summary>
        [Column("sd_quan6")]
        [Display(Name = "Qty Brk 6")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak6 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan6
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak6' instead.", true)]
        public virtual decimal _sd_quan6 {get;set;}
        /// <summary>
        /// Object model of sd_qdis6
        /// </summary>
        [Column("sd_qdis6")]
        [Display(Name = "Qty Brk 6 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak6Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis6
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak6Discount' instead.", true)]
        public virtual decimal _sd_qdis6 {get;set;}
        /// <summary>
        /// Object model of sd_quan7
        /// </summary>
        [Column("sd_quan7")]
        [Display(Name = "Qty Brk 7")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak7 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan7
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak7' instead.", true)]
        public virtual decimal _sd_quan7 {get;set;}
        /// <summary>
        /// Object model of sd_qdis7
        /// </summary>
        [Column("sd_qdis7")]
        [Display(Name = "Qty Brk 7 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak7Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis7
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak7Discount' instead.", true)]
        public virtual decimal _sd_qdis7 {get;set;}
        /// <summary>
        /// Object model of sd_quan8
        /// </summary>
        [Column("sd_quan8")]
        [Display(Name = "Qty Brk 8")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak8 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan8
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak8' instead.", true)]
        public virtual decimal _sd_quan8 {get;set;}
        /// <summary>
        /// Object model of sd_qdis8
        /// </summary>
        [Column("sd_qdis8")]
        [Display(Name = "Qty Brk 8 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak8Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis8
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak8Discount' instead.", true)]
        public virtual decimal _sd_qdis8 {get;set;}
        /// <summary>
        /// Object model of sd_quan9
        /// </summary>
        [Column("sd_quan9")]
        [Display(Name = "Qty Brk 9")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak9 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan9
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak9' instead.", true)]
        public virtual decimal _sd_quan9 {get;set;}
        /// <summary>
        /// Object model of sd_qdis9
        /// </summary>
        [Column("sd_qdis9")]
        [Display(Name = "Qty Brk 9 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak9Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis9
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak9Discount' instead.", true)]
        public virtual decimal _sd_qdis9 {get;set;}
        /// <summary>
        /// Object model of sd_quan10
        /// </summary>
        [Column("sd_quan10")]
        [Display(Name = "Qty Brk 10")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak10 { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_quan10
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak10' instead.", true)]
        public virtual decimal _sd_quan10 {get;set;}
        /// <summary>
        /// Object model of sd_qdis10
        /// </summary>
        [Column("sd_qdis10")]
        [Display(Name = "Qty Brk 10 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak10Discount { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_qdis10
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak10Discount' instead.", true)]
        public virtual decimal _sd_qdis10 {get;set;}
        /// <summary>
        /// Object model of sd_cdis1
        /// </summary>
        [Column("sd_cdis1")]
        [Display(Name = "Qty Brk 1 Disc %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak1DiscountPercentage { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_cdis1
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak1DiscountPercentage' instead.", true)]
        public virtual decimal _sd_cdis1 {get;set;}
        /// <summary>
        /// Object model of sd_cdis2
        /// </summary>
        [Column("sd_cdis2")]
        [Display(Name = "Qty Brk 2 Disc %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak2DiscountPercentage { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_cdis2
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak2DiscountPercentage' instead.", true)]
        public virtual decimal _sd_cdis2 {get;set;}
        /// <summary>
        /// Object model of sd_cdis3
        /// </summary>
        [Column("sd_cdis3")]
        [Display(Name = "Qty Brk 3 Disc %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityBreak3DiscountPercentage { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_cdis3
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityBreak3DiscountPercentage' instead.", true)]
        public virtual decimal _sd_cdis3 {get;set;}
        /// <summary>
        /// Object model of sd_lupdate
        /// </summary>
        [Column("sd_lupdate")]
        [Display(Name = "Last Updated Date")]
        public virtual Nullable<DateTime> LastUpdatedDate { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_lupdate
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedDate' instead.", true)]
        public virtual Nullable<DateTime> _sd_lupdate {get;set;}
        /// <summary>
        /// Object model of sd_luptime
        /// </summary>
        [Column("sd_luptime")]
        [Display(Name = "Last Updated Time")]
        public virtual string LastUpdatedTime { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of sd_luptime
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedTime' instead.", true)]
        public virtual string _sd_luptime {get;set;}
        /// <summary>
        /// Object model of datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of datecreated
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated {get;set;}
        /// <summary>
        /// Object model of datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of datemodified
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified {get;set;}
        /// <summary>
        /// Object model of state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// [OBSOLETE] Object model of state
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state {get;set;}

        /// <summary>
        /// Helper property to set/get RecordStatus as a RecordStatusType enumeration
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Codes 1, 2 and 3 map to Active, Deleted and Transaction. Any other stored value,
            // including the 0 of a record built without defaults, reads as UnknownType rather than
            // failing.
            get => (RecordStatus == 1 ? RecordStatusTypes.Active : RecordStatus == 2 ? RecordStatusTypes.Deleted : RecordStatus == 3 ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType);
            set
            {
                // Only Active and Deleted are written back. Setting Transaction or UnknownType
                // leaves RecordStatus as it was, so reading the property back can return a
                // different value from the one just set.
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
        /// An enumeration of the fields in this entity.
        /// </summary>
        public enum Fields : int
        {
            Description = 0,
            Discount = 1,
            DiscountCode = 2,
            LastUpdatedDate = 3,
            LastUpdatedTime = 4,
            QuantityBreak1 = 5,
            QuantityBreak10 = 6,
            QuantityBreak10Discount = 7,
            QuantityBreak1Discount = 8,
            QuantityBreak1DiscountPercentage = 9,
            QuantityBreak2 = 10,
            QuantityBreak2Discount = 11,
            QuantityBreak2DiscountPercentage = 12,
            QuantityBreak3 = 13,
            QuantityBreak3Discount = 14,
            QuantityBreak3DiscountPercentage = 15,
            QuantityBreak4 = 16,
            QuantityBreak4Discount = 17,
            QuantityBreak5 = 18,
            QuantityBreak5Discount = 19,
            QuantityBreak6 = 20,
            QuantityBreak6Discount = 21,
            QuantityBreak7 = 22,
            QuantityBreak7Discount = 23,
            QuantityBreak8 = 24,
            QuantityBreak8Discount = 25,
            QuantityBreak9 = 26,
            QuantityBreak9Discount = 27,
            RecordStatus = 28,
        }

        /// <summary>
        /// This is a fluent builder returned by CopyRecord. Configure it with WithFields or
        /// ExceptFields, then finish with Into or AsStockDiscountMatrix. Nothing is saved to the
        /// database.
        /// </summary>
        public class StockDiscountMatrixCopyRecordRequest
        {
            /// <summary>
            /// This is the source record for every copy made by this request. It is set once in the
            /// constructor.
            /// </summary>
            private StockDiscountMatrix ParentEntity { get; set; }
            /// <summary>
            /// Nothing in this class reads or writes this property.
            /// </summary>
            private StockDiscountMatrix TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty include list means every field in Fields is
            /// eligible, and an empty exclude list removes nothing.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Creates a copy request for the given entity
            /// </summary>
            public StockDiscountMatrixCopyRecordRequest(StockDiscountMatrix entity)
            {
                // Values are read from this entity when Into runs, not now. Changes made to the
                // source between building the request and calling Into are therefore copied.
                ParentEntity = entity;
            }

            /// <summary>
            /// Copy only these fields
            /// </summary>
            /// <param name="fields">A list of fields to include in the copy operation</param>
            public StockDiscountMatrixCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any list from an earlier WithFields call rather than adding to it,
                // so chained calls keep only the last one. The required first argument guarantees
                // the list is never empty. An empty include list would mean "copy everything".
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy all fields except these fields
            /// </summary>
            /// <param name="fields">A list of fields to exclude in the copy operation</param>
            public StockDiscountMatrixCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This replaces any list from an earlier ExceptFields call, so chained calls keep
                // only the last one. The required first argument means at least one field is
                // always excluded once this is called.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Insert a copy of the current entity object into the target template entity object.
            /// </summary>
            /// <param name="template">Entity model of StockDiscountMatrix that will be populated</param>
            public void Into(StockDiscountMatrix template)
            {
                // The same rule applies to every line below. A field is copied only if it is not
                // excluded and either no include list was given or the field is on it. Exclusion
                // wins, so a field named in both lists is not copied. For example,
                // WithFields(Discount, DiscountCode) with ExceptFields(Discount) copies only
                // DiscountCode.
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Discount))) template.Discount = ParentEntity.Discount;
                if (!ExcludedFields.Contains(Fields.DiscountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountCode))) template.DiscountCode = ParentEntity.DiscountCode;
                if (!ExcludedFields.Contains(Fields.LastUpdatedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedDate))) template.LastUpdatedDate = ParentEntity.LastUpdatedDate;
                if (!ExcludedFields.Contains(Fields.LastUpdatedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedTime))) template.LastUpdatedTime = ParentEntity.LastUpdatedTime;
                if (!ExcludedFields.Contains(Fields.QuantityBreak1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak1))) template.QuantityBreak1 = ParentEntity.QuantityBreak1;
                if (!ExcludedFields.Contains(Fields.QuantityBreak10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak10))) template.QuantityBreak10 = ParentEntity.QuantityBreak10;
                if (!ExcludedFields.Contains(Fields.QuantityBreak10Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak10Discount))) template.QuantityBreak10Discount = ParentEntity.QuantityBreak10Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak1Discount))) template.QuantityBreak1Discount = ParentEntity.QuantityBreak1Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak1DiscountPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak1DiscountPercentage))) template.QuantityBreak1DiscountPercentage = ParentEntity.QuantityBreak1DiscountPercentage;
                if (!ExcludedFields.Contains(Fields.QuantityBreak2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak2))) template.QuantityBreak2 = ParentEntity.QuantityBreak2;
                if (!ExcludedFields.Contains(Fields.QuantityBreak2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak2Discount))) template.QuantityBreak2Discount = ParentEntity.QuantityBreak2Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak2DiscountPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak2DiscountPercentage))) template.QuantityBreak2DiscountPercentage = ParentEntity.QuantityBreak2DiscountPercentage;
                if (!ExcludedFields.Contains(Fields.QuantityBreak3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak3))) template.QuantityBreak3 = ParentEntity.QuantityBreak3;
                if (!ExcludedFields.Contains(Fields.QuantityBreak3Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak3Discount))) template.QuantityBreak3Discount = ParentEntity.QuantityBreak3Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak3DiscountPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak3DiscountPercentage))) template.QuantityBreak3DiscountPercentage = ParentEntity.QuantityBreak3DiscountPercentage;
                if (!ExcludedFields.Contains(Fields.QuantityBreak4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak4))) template.QuantityBreak4 = ParentEntity.QuantityBreak4;
                if (!ExcludedFields.Contains(Fields.QuantityBreak4Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak4Discount))) template.QuantityBreak4Discount = ParentEntity.QuantityBreak4Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak5))) template.QuantityBreak5 = ParentEntity.QuantityBreak5;
                if (!ExcludedFields.Contains(Fields.QuantityBreak5Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak5Discount))) template.QuantityBreak5Discount = ParentEntity.QuantityBreak5Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak6))) template.QuantityBreak6 = ParentEntity.QuantityBreak6;
                if (!ExcludedFields.Contains(Fields.QuantityBreak6Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak6Discount))) template.QuantityBreak6Discount = ParentEntity.QuantityBreak6Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak7))) template.QuantityBreak7 = ParentEntity.QuantityBreak7;
                if (!ExcludedFields.Contains(Fields.QuantityBreak7Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak7Discount))) template.QuantityBreak7Discount = ParentEntity.QuantityBreak7Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak8))) template.QuantityBreak8 = ParentEntity.QuantityBreak8;
                if (!ExcludedFields.Contains(Fields.QuantityBreak8Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak8Discount))) template.QuantityBreak8Discount = ParentEntity.QuantityBreak8Discount;
                if (!ExcludedFields.Contains(Fields.QuantityBreak9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak9))) template.QuantityBreak9 = ParentEntity.QuantityBreak9;
                if (!ExcludedFields.Contains(Fields.QuantityBreak9Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityBreak9Discount))) template.QuantityBreak9Discount = ParentEntity.QuantityBreak9Discount;
                // RecordId, RecordCreationDate and RecordLastModifiedDate have no entry in Fields,
                // so Into never touches them. The target keeps its own identity and audit dates
                // whatever lists were given.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Returns a new entity object of StockDiscountMatrix with a copy of the current entity object's data.
            /// </summary>
            public StockDiscountMatrix AsStockDiscountMatrix()
            {
                // The result is always a distinct object from ParentEntity, so copying never
                // changes the source.
                StockDiscountMatrix result;

                // With a context, the new record comes from the context with defaults off and a
                // fresh RecordId. Without one, it is a bare instance with no RecordId, a
                // RecordStatus of 0 and default dates. In both cases, copied fields then overwrite
                // what is there.
                if (ParentEntity.ParentContext != null)
                {
                    // A ParentContext is assumed to be a CompanyDatabase. Any other context type
                    // makes this cast throw.
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockDiscountMatrix(false, true);
                }
                else
                {
                    // This record has no ParentContext, so a copy made from it cannot itself take
                    // the context branch when copied again.
                    result = new StockDiscountMatrix();
                }

                // Into runs after creation, so copied values such as RecordStatus take precedence
                // over anything the factory set. Fields not selected keep the factory's values.
                this.Into(result);
                return result;
            }
        }    }
}
