/*
 * Maps one row of the hsanal table to an Entity Framework entity, exposing each column under a
 * readable property and, under the raw column name, an alias whose use fails to compile. New
 * records get blank strings, current timestamps and status 1 from SetDefaultValues and an id from
 * SetNewRecordId; the constructor that takes a context runs either step on request. Nominal
 * department and project objects are looked up lazily from the context's SalesToNominalCompany and
 * cached, and PreSave writes the code of any fetched or assigned object back to its code column.
 * CopyRecord returns a nested request that filters fields through include and exclude lists, then
 * copies them into another SalesHistory or a SalesAnalysis. Computed properties turn the Type,
 * Advanced, RecordStatus and SettlementDiscountVatAdjustment codes into enums and display text.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using System.Data.Entity;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name "hsanal" appears here and in both GetTableName and GetDatabaseTableName, so
    /// all three must change together.
    /// </summary>
    [Table("hsanal")]
    public class SalesHistory : CoreModelClass
    {
        public override string GetTableName()
        {
            return "hsanal";
        }
        /// <summary>
        /// Static twin of GetTableName that needs no instance; it returns the same literal.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "hsanal";
        }
        
        // Default constructor required for the use of the 'Find' method. DO NOT REMOVE.
        public SalesHistory( ) {}
        
        // Custom constructor
        public SalesHistory(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first because the lazy NominalDepartment and NominalProject
            // lookups, their setters' state change and AsSalesHistory/AsSalesAnalysis all test
            // ParentContext. Without it, no lookup happens and copies start from a bare new
            // SalesHistory. Each flag acts on its own, so with both false the strings stay null
            // and RecordId keeps its default.
            ParentContext = parentContext;
            if(setDefaultValues) SetDefaultValues();
            if(setRecordNewId) SetNewRecordId();
        }
        
        // Defaults
        public void SetDefaultValues()
        {
            // Strings start as "" rather than null, which AdvancedEnum and AdvancedDisplayText
            // rely on because they call Trim on Advanced. Date, the decimal amounts and
            // ReverseChargeSevicesVatCode are not touched here, so Date stays null, the amounts
            // stay 0 and the flag stays false.
            SalesAccountCode = "";
            DeliveryAccountCode = "";
            Reference = "";
            Type = "";
            AnalysisCode = "";
            RegionCode = "";
            TerritoryCode = "";
            CustomerTypeCode = "";
            CustomerAnalCode = "";
            ProductCode = "";
            Advanced = "";
            Description = "";
            ExtendedDescription = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            Memo = "";
            // Both timestamps are non-nullable and required, so they are filled here. A record
            // built with the parameterless constructor keeps DateTime.MinValue in them until they
            // are set.
            RecordCreationDate = Now() ;
            RecordLastModifiedDate = Now() ;
            // Status 1 is the value RecordStatusType reads as Active.
            RecordStatus = (short)1; // Active State
        }
        
        /// <summary>
        /// Pushes the chosen nominal objects back into their code columns. Each copy is gated by
        /// its __Fetched flag, so an object that was never read or assigned cannot overwrite the
        /// code. A null object, from a failed lookup or an assignment of null, leaves the code as
        /// it was. Example: assigning a project whose code is "P01" makes NominalProjectCode "P01"
        /// here, even if NominalProjectCode was set to something else after the assignment.
        /// </summary>
        internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
        {
            if (__FetchedNominalDepartment)
            {
                if (this.__NominalDepartment != null)
                {
                    NominalDepartmentCode = this.__NominalDepartment.NominalDepartmentCode;
                }
            }
            if (__FetchedNominalProject)
            {
                if (this.__NominalProject != null)
                {
                    NominalProjectCode = this.__NominalProject.NominalProjectCode;
                }
            }
            
        }
        
        /// <summary>
        /// RecordId comes from the inherited NewId. RecordId is not a member of Fields, so a copy
        /// made through CopyRecord never carries the source's id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId() ;
        }

        /// <summary>
        /// Starts a fluent copy in which nothing is copied until Into, AsSalesHistory or
        /// AsSalesAnalysis runs. Example:
        /// record.CopyRecord().ExceptFields(Fields.Value).AsSalesHistory() yields a record holding
        /// every listed field except Value.
        /// </summary>
        public SalesHistoryCopyRecordRequest CopyRecord()
        {
            return new SalesHistoryCopyRecordRequest(this);
        }
        /// <summary>
        /// Names the properties the copy request can transfer. RecordId, RecordCreationDate,
        /// RecordLastModifiedDate and the navigation properties are absent, so a copy never takes
        /// them from the source.
        /// </summary>
        public enum Fields
        {
            Advanced,
            AnalysisCode,
            CostCode,
            CostPrice,
            CustomerAnalCode,
            CustomerTypeCode,
            Date,
            DeliveryAccountCode,
            Description,
            DiscardedCosts,
            ExtendedDescription,
            JobLineNumber,
            JobNumber,
            Memo,
            NominalDepartmentCode,
            NominalProjectCode,
            Phase,
            ProductCode,
            Quantity,
            RecordStatus,
            Reference,
            RegionCode,
            ReverseChargeSevicesVatCode,
            SalesAccountCode,
            SettlementDiscountVatAdjustment,
            TerritoryCode,
            Type,
            Value,
        }
        /// <summary>
        /// Holds the source record and two filter lists, and both Into overloads apply the same
        /// test to each field. A field is copied when it is not excluded and the include list is
        /// either empty or contains it. Exclusion wins, so WithFields(Date,
        /// Value).ExceptFields(Value) copies only Date.
        /// </summary>
        public class SalesHistoryCopyRecordRequest
        {
            /// <summary>
            /// The source record is read when Into runs, not when the request is created, so edits
            /// made to it in between are included in the copy.
            /// </summary>
            private SalesHistory ParentEntity { get; set; }
            private SalesHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field, not none, and that is the state when
            /// WithFields is never called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public SalesHistoryCopyRecordRequest(SalesHistory entity)
            {
                this.ParentEntity = entity;
            }
            /// <summary>
            /// Replaces rather than extends the include list, so a second WithFields call discards
            /// the first. The required first argument guarantees at least one entry, so the list
            /// cannot fall back to meaning every field. Example: WithFields(Value, Date) stores
            /// [Date, Value]; the order is irrelevant because Into only tests Contains.
            /// </summary>
            public SalesHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Replaces the exclude list on each call in the same way, so ExceptFields(Memo)
            /// followed by ExceptFields(Value) excludes only Value.
            /// </summary>
            public SalesHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Mutates the target in place and assigns only the fields that pass the filter.
            /// Filtered-out fields keep whatever the target already held, such as defaults set by
            /// its factory.
            /// </summary>
            public void Into(SalesHistory template)
            {
                if (!ExcludedFields.Contains(Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced))) template.Advanced = this.ParentEntity.Advanced;
                if (!ExcludedFields.Contains(Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode))) template.AnalysisCode = this.ParentEntity.AnalysisCode;
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = this.ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice))) template.CostPrice = this.ParentEntity.CostPrice;
                if (!ExcludedFields.Contains(Fields.CustomerAnalCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerAnalCode))) template.CustomerAnalCode = this.ParentEntity.CustomerAnalCode;
                if (!ExcludedFields.Contains(Fields.CustomerTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerTypeCode))) template.CustomerTypeCode = this.ParentEntity.CustomerTypeCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = this.ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DeliveryAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAccountCode))) template.DeliveryAccountCode = this.ParentEntity.DeliveryAccountCode;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.DiscardedCosts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscardedCosts))) template.DiscardedCosts = this.ParentEntity.DiscardedCosts;
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = this.ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = this.ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = this.ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = this.ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = this.ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.ProductCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProductCode))) template.ProductCode = this.ParentEntity.ProductCode;
                if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity))) template.Quantity = this.ParentEntity.Quantity;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = this.ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.RegionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RegionCode))) template.RegionCode = this.ParentEntity.RegionCode;
                if (!ExcludedFields.Contains(Fields.ReverseChargeSevicesVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseChargeSevicesVatCode))) template.ReverseChargeSevicesVatCode = this.ParentEntity.ReverseChargeSevicesVatCode;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment))) template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(Fields.TerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = this.ParentEntity.TerritoryCode;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = this.ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = this.ParentEntity.Value;
            }
            /// <summary>
            /// Returns a new record rather than filling an existing one.
            /// </summary>
            public SalesHistory AsSalesHistory()
            {
                SalesHistory template;
                // With a context, the blank target comes from the context's
                // GetNewSalesHistory(false, true). The cast requires ParentContext to be a
                // CompanyDatabase; any other CoreContext would throw InvalidCastException.
                if (this.ParentEntity.ParentContext != null) template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesHistory(false, true);
                else template = new SalesHistory();
                // Into runs after the target is created, so the selected fields overwrite whatever
                // the factory put there. Without a context the target has null strings, so
                // ExceptFields(Memo) leaves Memo null on the copy.
                Into(template);
                return template;
            }
            /// <summary>
            /// Copies into a SalesAnalysis, where several names differ: CostPrice goes to
            /// CostValue, CustomerAnalCode to CustomerAnalysis, Date to TransactionDate and
            /// ReverseChargeSevicesVatCode to ReverseChargeServicesVatCode. There is no assignment
            /// for Memo here, so Memo never reaches a SalesAnalysis even when it is included.
            /// </summary>
            public void Into(SalesAnalysis template)
            {
                if (!ExcludedFields.Contains(Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced))) template.Advanced = this.ParentEntity.Advanced;
                if (!ExcludedFields.Contains(Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode))) template.AnalysisCode = this.ParentEntity.AnalysisCode;
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = this.ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice))) template.CostValue = this.ParentEntity.CostPrice;
                if (!ExcludedFields.Contains(Fields.CustomerAnalCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerAnalCode))) template.CustomerAnalysis = this.ParentEntity.CustomerAnalCode;
                if (!ExcludedFields.Contains(Fields.CustomerTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerTypeCode))) template.CustomerTypeCode = this.ParentEntity.CustomerTypeCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.TransactionDate = this.ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DeliveryAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAccountCode))) template.DeliveryAccountCode = this.ParentEntity.DeliveryAccountCode;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.DiscardedCosts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscardedCosts))) template.DiscardedCosts = this.ParentEntity.DiscardedCosts;
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = this.ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = this.ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = this.ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase))) template.Phase = this.ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.ProductCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProductCode))) template.ProductCode = this.ParentEntity.ProductCode;
                if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity))) template.Quantity = this.ParentEntity.Quantity;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = this.ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.RegionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RegionCode))) template.RegionCode = this.ParentEntity.RegionCode;
                if (!ExcludedFields.Contains(Fields.ReverseChargeSevicesVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseChargeSevicesVatCode))) template.ReverseChargeServicesVatCode = this.ParentEntity.ReverseChargeSevicesVatCode;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment))) template.SettlementDiscountVatAdjustment = this.ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(Fields.TerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = this.ParentEntity.TerritoryCode;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = this.ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = this.ParentEntity.Value;
            }
            /// <summary>
            /// Mirrors AsSalesHistory. The blank target comes from GetNewSalesAnalysis(false, true)
            /// when a context exists, and from the SalesAnalysis parameterless constructor
            /// otherwise.
            /// </summary>
            public SalesAnalysis AsSalesAnalysis()
            {
                SalesAnalysis template;
                if (this.ParentEntity.ParentContext != null) template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesAnalysis(false, true);
                else template = new SalesAnalysis();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Each mapped property pairs a Column attribute, which names the database column, with a
        /// Display name. Code and the Fields enum use the property name.
        /// </summary>
        [Column(@"sa_account")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Account")]
        public virtual System.String SalesAccountCode { get; set; }
        /// <summary>
        /// The underscore alias carries the raw column name but is NotMapped and marked Obsolete
        /// with the error flag set, so any use fails to compile and points to SalesAccountCode. The
        /// same pattern repeats for every column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual System.String _sa_account { get; set; }

        [Column(@"sa_daccnt")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Account")]
        public virtual System.String DeliveryAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryAccountCode' instead.", true)]
        public virtual System.String _sa_daccnt { get; set; }

        /// <summary>
        /// Nullable, and left null by SetDefaultValues, unlike the required non-nullable record
        /// timestamps.
        /// </summary>
        [Column(@"sa_trdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date")]
        public virtual System.DateTime? Date { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual System.DateTime? _sa_trdate { get; set; }

        [Column(@"sa_trref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reference")]
        public virtual System.String Reference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual System.String _sa_trref { get; set; }

        /// <summary>
        /// Holds the one-letter code that TypeEnum and TypeDisplayText read, with "I" for invoice
        /// and "C" for credit note.
        /// </summary>
        [Column(@"sa_trtype")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Type")]
        public virtual System.String Type { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual System.String _sa_trtype { get; set; }

        [Column(@"sa_ancode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Analysis Code")]
        public virtual System.String AnalysisCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual System.String _sa_ancode { get; set; }

        [Column(@"sa_region")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Region")]
        public virtual System.String RegionCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RegionCode' instead.", true)]
        public virtual System.String _sa_region { get; set; }

        [Column(@"sa_terr")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Territory")]
        public virtual System.String TerritoryCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TerritoryCode' instead.", true)]
        public virtual System.String _sa_terr { get; set; }

        [Column(@"sa_custype")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Customer Type")]
        public virtual System.String CustomerTypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CustomerTypeCode' instead.", true)]
        public virtual System.String _sa_custype { get; set; }

        [Column(@"sa_cusanal")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Customer Anal Code")]
        public virtual System.String CustomerAnalCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CustomerAnalCode' instead.", true)]
        public virtual System.String _sa_cusanal { get; set; }

        /// <summary>
        /// Range validation accepts -99999999999 through 999999999999, so the negative limit has
        /// one digit fewer than the positive one. CostPrice and DiscardedCosts use the same bounds.
        /// </summary>
        [Column(@"sa_trvalue")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999",  "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Value { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual System.Decimal _sa_trvalue { get; set; }

        /// <summary>
        /// Quantity has narrower bounds, -999999999 through 9999999999.
        /// </summary>
        [Column(@"sa_qty")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Quantity")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999",  "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal Quantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Quantity' instead.", true)]
        public virtual System.Decimal _sa_qty { get; set; }

        [Column(@"sa_cost")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Cost Price")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999",  "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal CostPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual System.Decimal _sa_cost { get; set; }

        [Column(@"sa_product")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Product Code")]
        public virtual System.String ProductCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProductCode' instead.", true)]
        public virtual System.String _sa_product { get; set; }

        /// <summary>
        /// Read through Trim by AdvancedEnum and AdvancedDisplayText, so it must not be null when
        /// either is used.
        /// </summary>
        [Column(@"sa_advance")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Advanced")]
        public virtual System.String Advanced { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Advanced' instead.", true)]
        public virtual System.String _sa_advance { get; set; }

        [Column(@"sa_desc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Description")]
        public virtual System.String Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual System.String _sa_desc { get; set; }

        [Column(@"sa_exten")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Extended Description")]
        public virtual System.String ExtendedDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual System.String _sa_exten { get; set; }

        [Column(@"sa_jcstdoc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Job")]
        public virtual System.String JobNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual System.String _sa_jcstdoc { get; set; }

        [Column(@"sa_jphase")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Phase")]
        public virtual System.String Phase { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual System.String _sa_jphase { get; set; }

        [Column(@"sa_jccode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Cost Code")]
        public virtual System.String CostCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual System.String _sa_jccode { get; set; }

        [Column(@"sa_jline")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Job Line")]
        public virtual System.String JobLineNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual System.String _sa_jline { get; set; }

        /// <summary>
        /// PreSave overwrites this code from NominalProject whenever that object was fetched or
        /// assigned and is not null.
        /// </summary>
        [Column(@"sa_project")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual System.String NominalProjectCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual System.String _sa_project { get; set; }

        /// <summary>
        /// Stored in column sa_job, which is separate from JobNumber's sa_jcstdoc. PreSave may
        /// overwrite it from the NominalDepartment object.
        /// </summary>
        [Column(@"sa_job")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual System.String NominalDepartmentCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual System.String _sa_job { get; set; }

        /// <summary>
        /// Stored as a Boolean. Both Into overloads copy it unchanged, and on SalesAnalysis it goes
        /// to ReverseChargeServicesVatCode.
        /// </summary>
        [Column(@"sa_serv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reverse Chrg Sevices VAT code")]
        public virtual System.Boolean ReverseChargeSevicesVatCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReverseChargeSevicesVatCode' instead.", true)]
        public virtual System.Boolean _sa_serv { get; set; }

        [Column(@"sa_discost")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Discarded Costs")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999",  "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal DiscardedCosts { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DiscardedCosts' instead.", true)]
        public virtual System.Decimal _sa_discost { get; set; }

        /// <summary>
        /// Validation allows 0 to 9, but SettlementDiscountVatAdjustmentEnum and its display text
        /// recognise only 0, 1 and 2.
        /// </summary>
        [Column(@"sa_adjsv")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Sett. Disc. VAT Adj.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0",  "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal SettlementDiscountVatAdjustment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
        public virtual System.Decimal _sa_adjsv { get; set; }

        /// <summary>
        /// Memo is a member of Fields and is copied into another SalesHistory, but the
        /// SalesAnalysis overload of Into has no assignment for it.
        /// </summary>
        [Column(@"sa_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
        public virtual System.String Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual System.String _sa_memo { get; set; }

        /// <summary>
        /// Required as a date by OperaRequired. SetDefaultValues fills it, while the parameterless
        /// constructor leaves DateTime.MinValue.
        /// </summary>
        [Column(@"datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column(@"datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// RecordStatusType reads this short code as 1 Active, 2 Deleted and 3 Transaction.
        /// </summary>
        [Column(@"state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
        public virtual System.Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// These navigation properties are virtual and not marked NotMapped, so loading them is
        /// left to Entity Framework. NominalDepartment and NominalProject below are instead looked
        /// up by hand in SalesToNominalCompany.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccountsSl { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Sales Code")]
        public virtual SalesCode SalesCode { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Names (Stk)")]
        public virtual StockItem Product { get; set; }

        /// <summary>
        /// Caches the lazily resolved department. Null here means either not yet fetched or no
        /// match, which is why a separate flag is kept.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        /// <summary>
        /// Set once the lookup has run or the setter has been used. It stops repeated queries when
        /// no department matches, and it tells PreSave that the object should supply the code.
        /// </summary>
        private bool __FetchedNominalDepartment = false;
        [NotMapped]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get {
                // The lookup runs only when a context exists and it exposes SalesToNominalCompany.
                // Otherwise the getter returns the cached value without setting the flag, so a
                // later read made with a context can still fetch. The match uses the current
                // NominalDepartmentCode, and changing the code after a fetch does not refresh the
                // object.
                if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalDepartment == null) { 
                    var companyContext = (CompanyDatabase)ParentContext; 
                    if (companyContext == null) { 
                        throw new Exception("Unable to obtain parent context"); 
                    } 
                    // FirstOrDefault gives null when no department has this code. The flag is
                    // still set below, so the miss is cached and later reads do not query again.
                    __NominalDepartment = companyContext.SalesToNominalCompany.NominalDepartments.FirstOrDefault((p) => p.NominalDepartmentCode == this.NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }
                return __NominalDepartment;
            }
            set { 
                // Entity Framework does not track changes to an unmapped property, so an Unchanged
                // entity is flagged Modified to keep the save from passing over it and the code
                // PreSave copies. Added or Modified entities are left as they are.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged) { 
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified; 
                } 
                // The setter counts as a fetch. Assigning null therefore stops any later lazy
                // lookup, and PreSave then leaves NominalDepartmentCode untouched.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Same cache-and-flag pair as the department, used the same way by the getter, the setter
        /// and PreSave.
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;
        [NotMapped]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get {
                // Same conditions and caching as the department getter, matching
                // NominalProjectCode in SalesToNominalCompany.NominalProjects.
                if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalProject == null) { 
                    var companyContext = (CompanyDatabase)ParentContext; 
                    if (companyContext == null) { 
                        throw new Exception("Unable to obtain parent context"); 
                    } 
                    __NominalProject = companyContext.SalesToNominalCompany.NominalProjects.FirstOrDefault((p) => p.NominalProjectCode == this.NominalProjectCode);
                    __FetchedNominalProject = true;
                }
                return __NominalProject;
            }
            set { 
                // Flags an Unchanged entity Modified for the same reason as the department setter.
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged) { 
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified; 
                } 
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The local values mirror the stored codes. Any other value, such as 0 or 4, reads
                // as UnknownType.
                var Active = (short)1;
                var Deleted = (short)2;
                var Transaction = (short)3;
                if (this.RecordStatus == Active) return RecordStatusTypes.Active;
                else if (this.RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so a record holding 1 still reads Active afterwards.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = (short)2;
                        break;
                }
            }
        }

        [NotMapped]
        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Type")]
        public SalesHistoryTypeEnums TypeEnum
        {
            get
            {
                // The comparison is exact, with no Trim, unlike AdvancedEnum. "I" reads Invoice
                // and "C" CreditNote, while "i" or "I " reads Unknown.
                if (this.Type == "I") return (SalesHistoryTypeEnums.Invoice);
                else if (this.Type == "C") return (SalesHistoryTypeEnums.CreditNote);
                else return SalesHistoryTypeEnums.Unknown;
            }
            set
            {
                // Unknown is not handled, so setting it keeps the current Type.
                switch (value)
                {
                    case SalesHistoryTypeEnums.Invoice:
                        this.Type = "I";
                        break;
                    case SalesHistoryTypeEnums.CreditNote:
                        this.Type = "C";
                        break;
                }
            }
        }

        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                // Uses the same exact match as TypeEnum: "I" shows "Invoice", "C" shows "Cr.Note",
                // and anything else gives an empty string.
                if (this.Type == "I") return ("Invoice");
                else if (this.Type == "C") return ("Cr.Note");
                else return "";
            }
        }

        [NotMapped]
        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Advanced")]
        public SalesHistoryAdvancedEnums AdvancedEnum
        {
            get
            {
                // Advanced is trimmed before matching. A blank or all-space value maps to the
                // lowercase member no, "N" maps to No and "Y" maps to Yes. Example: " Y" trims to
                // "Y" and reads Yes, while "y" reads Unknown.
                if (this.Advanced.Trim() == "") return (SalesHistoryAdvancedEnums.no);
                else if (this.Advanced.Trim() == "N") return (SalesHistoryAdvancedEnums.No);
                else if (this.Advanced.Trim() == "Y") return (SalesHistoryAdvancedEnums.Yes);
                else return SalesHistoryAdvancedEnums.Unknown;
            }
            set
            {
                // Writing no stores "" and writing No stores "N", and both render as "No" in
                // AdvancedDisplayText. Unknown is ignored and keeps the current value.
                switch (value)
                {
                    case SalesHistoryAdvancedEnums.No:
                        this.Advanced = "N";
                        break;
                    case SalesHistoryAdvancedEnums.Yes:
                        this.Advanced = "Y";
                        break;
                    case SalesHistoryAdvancedEnums.no:
                        this.Advanced = "";
                        break;
                }
            }
        }

        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Advanced")]
        public virtual string AdvancedDisplayText
        {
            get
            {
                // Blank and "N" both show "No", and "Y" shows "Yes". Any other value, including
                // lowercase "y", shows an empty string.
                if (this.Advanced.Trim() == "") return ("No");
                else if (this.Advanced.Trim() == "N") return ("No");
                else if (this.Advanced.Trim() == "Y") return ("Yes");
                else return "";
            }
        }

        [NotMapped]
        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Sett. Disc. VAT Adj.")]
        public SalesHistorySettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            get
            {
                // The decimal is compared with integer literals, so only exact 0, 1 or 2 match.
                // Values such as 1.5 or 3 read Unknown even though the Range attribute allows up
                // to 9.
                if (this.SettlementDiscountVatAdjustment == 0) return (SalesHistorySettlementDiscountVatAdjustmentEnums.NoAdjustment);
                else if (this.SettlementDiscountVatAdjustment == 1) return (SalesHistorySettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment);
                else if (this.SettlementDiscountVatAdjustment == 2) return (SalesHistorySettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment);
                else return SalesHistorySettlementDiscountVatAdjustmentEnums.Unknown;
            }
            set
            {
                // Unknown is not handled and leaves the stored value as it is.
                switch (value)
                {
                    case SalesHistorySettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        this.SettlementDiscountVatAdjustment = 0;
                        break;
                    case SalesHistorySettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        this.SettlementDiscountVatAdjustment = 1;
                        break;
                    case SalesHistorySettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        this.SettlementDiscountVatAdjustment = 2;
                        break;
                }
            }
        }

        [Computed]
        [ System.ComponentModel.DataAnnotations.Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get
            {
                // Maps the same three codes to labels, and any other value yields an empty string.
                if (this.SettlementDiscountVatAdjustment == 0) return ("No Adjustment");
                else if (this.SettlementDiscountVatAdjustment == 1) return ("Settlement DiscountountVAT Adjustment");
                else if (this.SettlementDiscountVatAdjustment == 2) return ("General VAT Adjustment");
                else return "";
            }
        }
    } // End of class
} // End of namespace
