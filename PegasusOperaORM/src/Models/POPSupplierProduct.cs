using System;
using System.Collections.Generic;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The entity maps to the dsprod table. The name here, in GetTableName and in
    /// GetDatabaseTableName must stay the same.
    /// </summary>
    [Table("dsprod")]
    [DebuggerDisplay("POPSupplierProduct [PurchaseAccountCode={PurchaseAccountCode}, StockReference={StockReference}, SupplierStockReference={SupplierStockReference}, Description={Description}]")]
    public class POPSupplierProduct : CoreModelClass
    {
        /// <summary>
        /// Returns the source table name for this entity in a SQL SERVER database.
        /// </summary>
        public override string GetTableName()
        {
            // Instance access to the table name, used through CoreModelClass.
            return "dsprod";
        }

        /// <summary>
        /// Returns the actual source table name for this entity in a SQL SERVER database.
        /// </summary>
		public static string GetDatabaseTableName()
        {
            // Static access to the same table name, for use when no instance exists.
            return "dsprod";
        }

        /// <summary>
        /// Initializes a new instance of the POPSupplierProduct class.
        /// </summary>
        public POPSupplierProduct()
        {
        }

        /// <summary>
        /// Initializes a new instance of the POPSupplierProduct class related to a parent context.
        /// </summary>
	    public POPSupplierProduct(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before anything else because AsPOPSupplierProduct relies on it
            // to create copies through the same database context.
            this.ParentContext = parentContext;
            // Defaults are applied before the id is assigned. SetDefaultValues does not touch
            // RecordId, so either order gives the same result, and each step can be skipped on its
            // own.
            if(setDefaultValues)
                this.SetDefaultValues();
            // The id comes from NewId, the temporary record id, and is assigned only on request.
            // Records built with the parameterless constructor have none until SetNewRecordId is
            // called.
            if(setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the model property default values using the pre-defined values from the source SQL database
        /// </summary>
        public void SetDefaultValues()
        {
            // The text columns are set to empty strings rather than left null. PurchaseAccountCode
            // is required, so it still has to be given a real account before validation passes.
            // Decimal, bool and nullable date fields are left at their language defaults: zero,
            // false and null.
            PurchaseAccountCode = "";
            StockReference = "";
            SupplierStockReference = "";
            Description = "";
            CurrencyCode = "";
            LastQuality = "";
            LastInvoiceQuality = "";
            VendorRating = "";
            TimeCreated = "";
            UserCreated = "";
            TimeAmended = "";
            UserAmended = "";
            Comments = "";
            StockProfileCode = "";
            // Both audit dates start as the same moment of creation. They are required fields, so
            // a record built without defaults holds DateTime.MinValue and will not pass the
            // OperaRequired checks until they are set.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // New records start active, with code 1, which RecordStatusType reads back as Active.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Sets the new temporal record id property.
        /// </summary>
        public void SetNewRecordId()
        {
            // Each call replaces the current RecordId with a new value, so calling it on a record
            // that is already saved changes its id.
            RecordId = NewId();
        }

        /// <summary>
        /// Creates a copy request for the current POPSupplierProduct model instance.
        /// </summary>
        public POPSupplierProductCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here. The copy happens only when Into or AsPOPSupplierProduct is
            // called on the returned request.
            return new POPSupplierProductCopyRecordRequest(this);
        }

        /// <summary>
        /// POPSupplierProduct copy record request
        /// </summary>
        public class POPSupplierProductCopyRecordRequest
        {
		    /// <summary>
		    /// This is the record the values are read from, fixed when the request is built.
		    /// </summary>
		    private POPSupplierProduct ParentEntity { get; set; }
            private POPSupplierProduct TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction, so Into copies every field that is not excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// An empty list means nothing is excluded.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

		    /// <summary>
            /// POPSupplierProduct copy record request model constructor
            /// </summary>
            public POPSupplierProductCopyRecordRequest(POPSupplierProduct entity)
            {
                // The request holds a reference to the source instance, not a snapshot. Values are
                // read when Into runs, so changes made to the source between CopyRecord and Into
                // are carried over.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Only copy the specified model fields to the target model instance
            /// </summary>
            public POPSupplierProductCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier included list rather than adding to it. A second
                // WithFields call discards the fields given in the first one. The mandatory first
                // argument means the list can never be empty after this call, which is what
                // switches Into from "copy all" to "copy only these".
                this.IncludedFields = fields.ToList();
                // The single field is appended after the params array. Order does not matter
                // because Into only tests membership, and a duplicate entry has no extra effect.
                this.IncludedFields.Add(field);
                // This returns the same request so that field selection and Into or
                // AsPOPSupplierProduct can be chained in one expression.
                return this;
            }

            /// <summary>
            /// Copy all model fields excluding the following fields to the target model instance
            /// </summary>
            public POPSupplierProductCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This also replaces any earlier excluded list, so only the fields from the last
                // ExceptFields call stay excluded.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                // This returns the same request so that WithFields and ExceptFields can be
                // combined before the copy is run.
                return this;
            }

            /// <summary>
            /// Copies the parent model values into the target model instance following a series of directives specified
            /// </summary>
            public void Into(POPSupplierProduct template)
            {
                // Exclusion always wins over inclusion: a field named in both ExceptFields and
                // WithFields is not copied. With no WithFields call the included list is empty,
                // which means every field not excluded is copied. For example,
                // ExceptFields(Fields.Comments) alone copies the other thirty fields, while
                // WithFields(Fields.CostPrice) alone copies only CostPrice.
                if (!ExcludedFields.Contains(Fields.Comments) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))
                ) template.Comments = this.ParentEntity.Comments;

                if (!ExcludedFields.Contains(Fields.CostPrice) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice))
                ) template.CostPrice = this.ParentEntity.CostPrice;

                if (!ExcludedFields.Contains(Fields.CurrencyCode) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))
                ) template.CurrencyCode = this.ParentEntity.CurrencyCode;

                if (!ExcludedFields.Contains(Fields.DateAmended) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateAmended))
                ) template.DateAmended = this.ParentEntity.DateAmended;

                if (!ExcludedFields.Contains(Fields.DateCreated) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))
                ) template.DateCreated = this.ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(Fields.DecimalPlaces) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecimalPlaces))
                ) template.DecimalPlaces = this.ParentEntity.DecimalPlaces;

                if (!ExcludedFields.Contains(Fields.Description) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))
                ) template.Description = this.ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.DiscountRate) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountRate))
                ) template.DiscountRate = this.ParentEntity.DiscountRate;

                if (!ExcludedFields.Contains(Fields.EconomicQuantity) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EconomicQuantity))
                ) template.EconomicQuantity = this.ParentEntity.EconomicQuantity;

                if (!ExcludedFields.Contains(Fields.ForeignUnitDecimal) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignUnitDecimal))
                ) template.ForeignUnitDecimal = this.ParentEntity.ForeignUnitDecimal;

                if (!ExcludedFields.Contains(Fields.LastDelDate) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastDelDate))
                ) template.LastDelDate = this.ParentEntity.LastDelDate;

                if (!ExcludedFields.Contains(Fields.LastInvoiceDate) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastInvoiceDate))
                ) template.LastInvoiceDate = this.ParentEntity.LastInvoiceDate;

                if (!ExcludedFields.Contains(Fields.LastInvoiceQuality) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastInvoiceQuality))
                ) template.LastInvoiceQuality = this.ParentEntity.LastInvoiceQuality;

                if (!ExcludedFields.Contains(Fields.LastInvoiceUnitCost) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastInvoiceUnitCost))
                ) template.LastInvoiceUnitCost = this.ParentEntity.LastInvoiceUnitCost;

                if (!ExcludedFields.Contains(Fields.LastQuality) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastQuality))
                ) template.LastQuality = this.ParentEntity.LastQuality;

                if (!ExcludedFields.Contains(Fields.LastQuantityDel) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastQuantityDel))
                ) template.LastQuantityDel = this.ParentEntity.LastQuantityDel;

                if (!ExcludedFields.Contains(Fields.LastQuantityInvoice) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastQuantityInvoice))
                ) template.LastQuantityInvoice = this.ParentEntity.LastQuantityInvoice;

                if (!ExcludedFields.Contains(Fields.LastUnitCost) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUnitCost))
                ) template.LastUnitCost = this.ParentEntity.LastUnitCost;

                if (!ExcludedFields.Contains(Fields.LeadTimeDays1) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeadTimeDays1))
                ) template.LeadTimeDays1 = this.ParentEntity.LeadTimeDays1;

                if (!ExcludedFields.Contains(Fields.LineDiscount) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineDiscount))
                ) template.LineDiscount = this.ParentEntity.LineDiscount;

                if (!ExcludedFields.Contains(Fields.OverallDiscount) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount))
                ) template.OverallDiscount = this.ParentEntity.OverallDiscount;

                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))
                ) template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;

                if (!ExcludedFields.Contains(Fields.RecordStatus) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))
                ) template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.StockProfileCode) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockProfileCode))
                ) template.StockProfileCode = this.ParentEntity.StockProfileCode;

                if (!ExcludedFields.Contains(Fields.StockReference) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))
                ) template.StockReference = this.ParentEntity.StockReference;

                if (!ExcludedFields.Contains(Fields.SupplierStockReference) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierStockReference))
                ) template.SupplierStockReference = this.ParentEntity.SupplierStockReference;

                if (!ExcludedFields.Contains(Fields.TimeAmended) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeAmended))
                ) template.TimeAmended = this.ParentEntity.TimeAmended;

                if (!ExcludedFields.Contains(Fields.TimeCreated) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))
                ) template.TimeCreated = this.ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(Fields.UserAmended) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserAmended))
                ) template.UserAmended = this.ParentEntity.UserAmended;

                if (!ExcludedFields.Contains(Fields.UserCreated) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))
                ) template.UserCreated = this.ParentEntity.UserCreated;

                if (!ExcludedFields.Contains(Fields.VendorRating) 
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VendorRating))
                ) template.VendorRating = this.ParentEntity.VendorRating;
            }

            /// <summary>
            /// Transforms the current POPSupplierProduct model instance as the new POPSupplierProduct model instance.
            /// </summary>
            public POPSupplierProduct AsPOPSupplierProduct()
            {
                // With a parent context the new record comes from GetNewPOPSupplierProduct(false,
                // true), so it gets a fresh RecordId but no defaults from SetDefaultValues.
                // Without a context it is a bare instance with neither. In both cases the fields
                // left out by the directives keep whatever the new instance starts with.
                var template = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPSupplierProduct(false, true) : new POPSupplierProduct();
                // RecordId, RecordCreationDate, RecordLastModifiedDate and the reference
                // properties have no entry in Fields, so Into never copies them. The copy keeps
                // its own identity and timestamps.
                this.Into(template);
                // The caller owns the returned instance. It is not added to the context by this
                // method.
                return template;
            }
        }

        /// <summary>
        /// Defines the Pegasus Opera Company POPSupplierProduct model fields available for copy
        /// </summary>
        public enum Fields : int
        {
            /// <summary>
            /// These explicit numbers are the values of the enum. Renumbering or removing a member
            /// changes how any stored or serialized selection is read. Each member must have a
            /// matching block in Into, or selecting it has no effect.
            /// </summary>
            Comments = 0,
            CostPrice = 1,
            CurrencyCode = 2,
            DateAmended = 3,
            DateCreated = 4,
            DecimalPlaces = 5,
            Description = 6,
            DiscountRate = 7,
            EconomicQuantity = 8,
            ForeignUnitDecimal = 9,
            LastDelDate = 10,
            LastInvoiceDate = 11,
            LastInvoiceQuality = 12,
            LastInvoiceUnitCost = 13,
            LastQuality = 14,
            LastQuantityDel = 15,
            LastQuantityInvoice = 16,
            LastUnitCost = 17,
            LeadTimeDays1 = 18,
            LineDiscount = 19,
            OverallDiscount = 20,
            PurchaseAccountCode = 21,
            RecordStatus = 22,
            StockProfileCode = 23,
            StockReference = 24,
            SupplierStockReference = 25,
            TimeAmended = 26,
            TimeCreated = 27,
            UserAmended = 28,
            UserCreated = 29,
            VendorRating = 30
        }
#region POPSupplierProductProperties
	    /// <summary>
        /// Gets or sets the PurchaseAccountCode property value.
        /// Source column: dsprod.ds_account
        /// </summary>
        [Column("ds_account")]
        [Display(Name = "Supplier Account")]
        [OperaRequired(ErrorMessage = "Supplier Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PurchaseAccountCode { get; set; }

        /// <inheritdoc cref="PurchaseAccountCode" />
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _ds_account { get; set; }
        /// <summary>
        /// Gets or sets the StockReference property value.
        /// Source column: dsprod.ds_cnref
        /// </summary>
        [Column("ds_cnref")]
        [Display(Name = "Stock Ref.")]
	    public virtual string StockReference { get; set; }

        /// <inheritdoc cref="StockReference" />
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _ds_cnref { get; set; }
        /// <summary>
        /// Gets or sets the SupplierStockReference property value.
        /// Source column: dsprod.ds_supref
        /// </summary>
        [Column("ds_supref")]
        [Display(Name = "Supplier Stock Ref.")]
	    public virtual string SupplierStockReference { get; set; }

        /// <inheritdoc cref="SupplierStockReference" />
        [NotMapped]
        [Obsolete("Use property 'SupplierStockReference' instead.", true)]
        public virtual string _ds_supref { get; set; }
        /// <summary>
        /// Gets or sets the Description property value.
        /// Source column: dsprod.ds_supdesc
        /// </summary>
        [Column("ds_supdesc")]
        [Display(Name = "Description")]
	    public virtual string Description { get; set; }

        /// <inheritdoc cref="Description" />
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ds_supdesc { get; set; }
        /// <summary>
        /// Gets or sets the DecimalPlaces property value.
        /// Source column: dsprod.ds_fcdec
        /// </summary>
        [Column("ds_fcdec")]
        [Display(Name = "Decimal Places")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces { get; set; }

        /// <inheritdoc cref="DecimalPlaces" />
        [NotMapped]
        [Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _ds_fcdec { get; set; }
        /// <summary>
        /// Gets or sets the CurrencyCode property value.
        /// Source column: dsprod.ds_curr
        /// </summary>
        [Column("ds_curr")]
        [Display(Name = "Currency Code")]
	    public virtual string CurrencyCode { get; set; }

        /// <inheritdoc cref="CurrencyCode" />
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _ds_curr { get; set; }
        /// <summary>
        /// Gets or sets the CostPrice property value.
        /// Source column: dsprod.ds_cost
        /// </summary>
        [Column("ds_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }

        /// <inheritdoc cref="CostPrice" />
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _ds_cost { get; set; }
        /// <summary>
        /// Gets or sets the LineDiscount property value.
        /// Source column: dsprod.ds_line
        /// </summary>
        [Column("ds_line")]
        [Display(Name = "Line  Discount")]
	    public virtual bool LineDiscount { get; set; }

        /// <inheritdoc cref="LineDiscount" />
        [NotMapped]
        [Obsolete("Use property 'LineDiscount' instead.", true)]
        public virtual bool _ds_line { get; set; }
        /// <summary>
        /// Gets or sets the OverallDiscount property value.
        /// Source column: dsprod.ds_over
        /// </summary>
        [Column("ds_over")]
        [Display(Name = "Overall Discount")]
	    public virtual bool OverallDiscount { get; set; }

        /// <inheritdoc cref="OverallDiscount" />
        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual bool _ds_over { get; set; }
        /// <summary>
        /// Gets or sets the DiscountRate property value.
        /// Source column: dsprod.ds_disc
        /// </summary>
        [Column("ds_disc")]
        [Display(Name = "Discount Rate")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountRate { get; set; }

        /// <inheritdoc cref="DiscountRate" />
        [NotMapped]
        [Obsolete("Use property 'DiscountRate' instead.", true)]
        public virtual decimal _ds_disc { get; set; }
        /// <summary>
        /// Gets or sets the LastQuantityDel property value.
        /// Source column: dsprod.ds_ldqty
        /// </summary>
        [Column("ds_ldqty")]
        [Display(Name = "Last Quantity Del")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastQuantityDel { get; set; }

        /// <inheritdoc cref="LastQuantityDel" />
        [NotMapped]
        [Obsolete("Use property 'LastQuantityDel' instead.", true)]
        public virtual decimal _ds_ldqty { get; set; }
        /// <summary>
        /// Gets or sets the LastUnitCost property value.
        /// Source column: dsprod.ds_ldcost
        /// </summary>
        [Column("ds_ldcost")]
        [Display(Name = "Last Unit Cost")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastUnitCost { get; set; }

        /// <inheritdoc cref="LastUnitCost" />
        [NotMapped]
        [Obsolete("Use property 'LastUnitCost' instead.", true)]
        public virtual decimal _ds_ldcost { get; set; }
        /// <summary>
        /// Gets or sets the LastDelDate property value.
        /// Source column: dsprod.ds_lddate
        /// </summary>
        [Column("ds_lddate")]
        [Display(Name = "Last Del Date")]
	    public virtual DateTime? LastDelDate { get; set; }

        /// <inheritdoc cref="LastDelDate" />
        [NotMapped]
        [Obsolete("Use property 'LastDelDate' instead.", true)]
        public virtual DateTime? _ds_lddate { get; set; }
        /// <summary>
        /// Gets or sets the LastQuality property value.
        /// Source column: dsprod.ds_ldqual
        /// </summary>
        [Column("ds_ldqual")]
        [Display(Name = "Last Quality")]
	    public virtual string LastQuality { get; set; }

        /// <inheritdoc cref="LastQuality" />
        [NotMapped]
        [Obsolete("Use property 'LastQuality' instead.", true)]
        public virtual string _ds_ldqual { get; set; }
        /// <summary>
        /// Gets or sets the LastQuantityInvoice property value.
        /// Source column: dsprod.ds_liqty
        /// </summary>
        [Column("ds_liqty")]
        [Display(Name = "Last Quantity Inv.")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastQuantityInvoice { get; set; }

        /// <inheritdoc cref="LastQuantityInvoice" />
        [NotMapped]
        [Obsolete("Use property 'LastQuantityInvoice' instead.", true)]
        public virtual decimal _ds_liqty { get; set; }
        /// <summary>
        /// Gets or sets the LastInvoiceUnitCost property value.
        /// Source column: dsprod.ds_licost
        /// </summary>
        [Column("ds_licost")]
        [Display(Name = "L. Inv. Unit Cost")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastInvoiceUnitCost { get; set; }

        /// <inheritdoc cref="LastInvoiceUnitCost" />
        [NotMapped]
        [Obsolete("Use property 'LastInvoiceUnitCost' instead.", true)]
        public virtual decimal _ds_licost { get; set; }
        /// <summary>
        /// Gets or sets the LastInvoiceDate property value.
        /// Source column: dsprod.ds_lidate
        /// </summary>
        [Column("ds_lidate")]
        [Display(Name = "L. Inv. Date")]
	    public virtual DateTime? LastInvoiceDate { get; set; }

        /// <inheritdoc cref="LastInvoiceDate" />
        [NotMapped]
        [Obsolete("Use property 'LastInvoiceDate' instead.", true)]
        public virtual DateTime? _ds_lidate { get; set; }
        /// <summary>
        /// Gets or sets the LastInvoiceQuality property value.
        /// Source column: dsprod.ds_liqual
        /// </summary>
        [Column("ds_liqual")]
        [Display(Name = "L. Inv. Quality")]
	    public virtual string LastInvoiceQuality { get; set; }

        /// <inheritdoc cref="LastInvoiceQuality" />
        [NotMapped]
        [Obsolete("Use property 'LastInvoiceQuality' instead.", true)]
        public virtual string _ds_liqual { get; set; }
        /// <summary>
        /// Gets or sets the EconomicQuantity property value.
        /// Source column: dsprod.ds_ecqty
        /// </summary>
        [Column("ds_ecqty")]
        [Display(Name = "Economic Quantity")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EconomicQuantity { get; set; }

        /// <inheritdoc cref="EconomicQuantity" />
        [NotMapped]
        [Obsolete("Use property 'EconomicQuantity' instead.", true)]
        public virtual decimal _ds_ecqty { get; set; }
        /// <summary>
        /// Gets or sets the LeadTimeDays1 property value.
        /// Source column: dsprod.ds_lead
        /// </summary>
        [Column("ds_lead")]
        [Display(Name = "Lead Time Days 1")]
        [Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LeadTimeDays1 { get; set; }

        /// <inheritdoc cref="LeadTimeDays1" />
        [NotMapped]
        [Obsolete("Use property 'LeadTimeDays1' instead.", true)]
        public virtual decimal _ds_lead { get; set; }
        /// <summary>
        /// Gets or sets the VendorRating property value.
        /// Source column: dsprod.ds_rating
        /// </summary>
        [Column("ds_rating")]
        [Display(Name = "Vendor Rating")]
	    public virtual string VendorRating { get; set; }

        /// <inheritdoc cref="VendorRating" />
        [NotMapped]
        [Obsolete("Use property 'VendorRating' instead.", true)]
        public virtual string _ds_rating { get; set; }
        /// <summary>
        /// Gets or sets the DateCreated property value.
        /// Source column: dsprod.sq_crdate
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
	    public virtual DateTime? DateCreated { get; set; }

        /// <inheritdoc cref="DateCreated" />
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// Gets or sets the TimeCreated property value.
        /// Source column: dsprod.sq_crtime
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
	    public virtual string TimeCreated { get; set; }

        /// <inheritdoc cref="TimeCreated" />
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        /// <summary>
        /// Gets or sets the UserCreated property value.
        /// Source column: dsprod.sq_cruser
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
	    public virtual string UserCreated { get; set; }

        /// <inheritdoc cref="UserCreated" />
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        /// <summary>
        /// Gets or sets the DateAmended property value.
        /// Source column: dsprod.sq_amdate
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Amended")]
	    public virtual DateTime? DateAmended { get; set; }

        /// <inheritdoc cref="DateAmended" />
        [NotMapped]
        [Obsolete("Use property 'DateAmended' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        /// <summary>
        /// Gets or sets the TimeAmended property value.
        /// Source column: dsprod.sq_amtime
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Amended")]
	    public virtual string TimeAmended { get; set; }

        /// <inheritdoc cref="TimeAmended" />
        [NotMapped]
        [Obsolete("Use property 'TimeAmended' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        /// <summary>
        /// Gets or sets the UserAmended property value.
        /// Source column: dsprod.sq_amuser
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Amended")]
	    public virtual string UserAmended { get; set; }

        /// <inheritdoc cref="UserAmended" />
        [NotMapped]
        [Obsolete("Use property 'UserAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        /// <summary>
        /// Gets or sets the Comments property value.
        /// Source column: dsprod.sq_memo
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
	    public virtual string Comments { get; set; }

        /// <inheritdoc cref="Comments" />
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }
        /// <summary>
        /// Gets or sets the ForeignUnitDecimal property value.
        /// Source column: dsprod.ds_fundec
        /// </summary>
        [Column("ds_fundec")]
        [Display(Name = "Foreign Unit Decimal")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignUnitDecimal { get; set; }

        /// <inheritdoc cref="ForeignUnitDecimal" />
        [NotMapped]
        [Obsolete("Use property 'ForeignUnitDecimal' instead.", true)]
        public virtual decimal _ds_fundec { get; set; }
        /// <summary>
        /// Gets or sets the StockProfileCode property value.
        /// Source column: dsprod.ds_fact
        /// </summary>
        [Column("ds_fact")]
        [Display(Name = "Stock Profile")]
	    public virtual string StockProfileCode { get; set; }

        /// <inheritdoc cref="StockProfileCode" />
        [NotMapped]
        [Obsolete("Use property 'StockProfileCode' instead.", true)]
        public virtual string _ds_fact { get; set; }
        /// <summary>
        /// Gets or sets the RecordCreationDate property value.
        /// Source column: dsprod.datecreated
        /// </summary>
        [Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	    public virtual DateTime RecordCreationDate { get; set; }

        /// <inheritdoc cref="RecordCreationDate" />
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Gets or sets the RecordLastModifiedDate property value.
        /// Source column: dsprod.datemodified
        /// </summary>
        [Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	    public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <inheritdoc cref="RecordLastModifiedDate" />
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Gets or sets the RecordStatus property value.
        /// Source column: dsprod.state
        /// </summary>
        [Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
	    public virtual short RecordStatus { get; set; }

        /// <inheritdoc cref="RecordStatus" />
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

	    /* Reference properties */
	    /// <summary>
	    /// Gets or sets the PurchaseAccount property value.
	    /// Source column: dsprod.ds_account
	    /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual Models.PurchaseAccount PurchaseAccount { get; set; }
	
	    /// <summary>
	    /// Gets or sets the StockItem property value.
	    /// Source column: dsprod.ds_cnref
	    /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual Models.StockItem StockItem { get; set; }
	
	    /// <summary>
	    /// Gets or sets the Currency property value.
	    /// Source column: dsprod.ds_curr
	    /// </summary>
        [Display(Name = "Exchange Rate")]
        public virtual Models.SystemExchangeRate Currency { get; set; }

	    /// <summary>
	    /// Gets or sets the StockProfile property value.
	    /// Source column: dsprod.ds_fact
	    /// </summary>
        [Display(Name = "Profile")]
        public virtual Models.StockProfile StockProfile { get; set; }  

	    /// <summary>
	    /// Gets or sets the RecordStatusType value.
	    /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // This is derived from RecordStatus on every read. It is not mapped to a column, so
            // queries have to filter on RecordStatus itself.
            get
            {
                // These codes match the values written to RecordStatus by SetDefaultValues and by
                // the setter below: 1 for active, 2 for deleted and 3 for transaction.
                short activeStatus = 1;
                short deletedStatus = 2;
                short transactionStatus = 3;
                if (RecordStatus == activeStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deletedStatus)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionStatus)
                    return RecordStatusTypes.Transaction;

                // Any other stored value, including 0 on an instance built without defaults, reads
                // as UnknownType.
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted map to a stored code. Any other enum value leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    // Setting Active writes code 1.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    // Setting Deleted writes code 2.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
#endregion
    }
}
