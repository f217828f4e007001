/*
 * Maps one row of the zpubhist table to an entity that records a published document: the module
 * and function that produced it, a key field naming the account or employee, the PDF path, the
 * publisher destination and status, and the audit dates. Four navigation properties load a related
 * payroll history, P60 history, sales account or payroll employee on first read, through the
 * CompanyDatabase held in ParentContext. Each result is cached alongside its own fetched flag.
 * Before a save, PreSave writes back through any relation that was fetched or assigned: it stamps
 * RecordId onto the payroll rows and writes the account or employee code into KeyField. A nested
 * copy request copies chosen columns onto another instance, and pseudo-enum properties turn the
 * coded columns into enums and display text.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Spatial;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName; all three name zpubhist.
    /// </summary>
    [Table("zpubhist")]
    public class SalesCorrespHistory : CoreModelClass
    {
        /// <summary>
        /// Override of the base class member, so a caller holding only a CoreModelClass reference
        /// still gets this entity's table name.
        /// </summary>
        public override string GetTableName()
        {
            return "zpubhist";
        }
        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without having an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "zpubhist";
        }

        #region [ FIELD VARIABLES ]

        /// <summary>
        /// Backing cache for PayrollHistory. It is null either because nothing has been loaded yet
        /// or because the lookup found no row, which is why a separate fetched flag follows.
        /// </summary>
        private PayrollHistory __PayrollHistory = null;
        /// <summary>
        /// Becomes true once PayrollHistory has been queried or assigned. From then on the getter
        /// never queries again, even if the cache is null, and PreSave treats the relation as live.
        /// </summary>
        private bool __FetchedPayrollHistory = false;
        /// <summary>
        /// The remaining three pairs follow the same cache-and-flag pattern for PayrollP60History,
        /// SalesAccountsSl and PayrollEmployee.
        /// </summary>
        private PayrollP60History __PayrollP60History = null;
        private bool __FetchedPayrollP60History = false;
        private SalesAccount __SalesAccountsSl = null;
        private bool __FetchedSalesAccountsSl = false;
        private PayrollEmployee __PayrollEmployee = null;
        private bool __FetchedPayrollEmployee = false;

        #endregion [ FIELD VARIABLES ]

        #region [ CONSTRUCTORS ]

        /// <summary>
        /// Leaves ParentContext unset and every property at its CLR default: null strings, zero
        /// decimals and null dates. A lazy getter that reaches its query on such an instance
        /// throws. AsSalesCorrespHistory falls back to this constructor when the source has no
        /// context.
        /// </summary>
        public SalesCorrespHistory()
        {

        }

        /// <summary>
        /// The context is stored before anything else so that later lazy loads can reach the
        /// database. The two flags are independent: passing false for both gives a context-bound
        /// instance with CLR defaults and no new id.
        /// </summary>
        public SalesCorrespHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            //Set the parent context
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion [ CONSTRUCTORS ]

        #region [ HOOK FUNCTIONS ]

        /// <summary>
        /// Stamps both audit dates from the base class Now() helper and sets RecordStatus to 1,
        /// which RecordStatusType reads as Active. ModuleFunction, PublisherDest and the other
        /// decimal columns stay 0, and ProcessDate, ActionDate and CreationDate stay null.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. ModuleCode and PublisherStatus
            // therefore read as Unknown through their enum properties until they are set.
            ModuleCode = "";
            KeyField = "";
            PathAndNameOfPdf = "";
            PublisherStatus = "";
            StatusMessage = "";
            CreationUser = "";
            CreationTime = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Runs before the record is persisted. It only touches relations whose fetched flag is set
        /// and whose cached entity is not null, so a relation that was never read or assigned does
        /// not trigger a query here.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Writes this record's RecordId into the payroll history row's link column, the column
            // the PayrollHistory getter matches on. This happens whatever ModuleCode and
            // ModuleFunction hold at the time.
            if(__FetchedPayrollHistory && __PayrollHistory != null)
            {
                __PayrollHistory.LinkToSalesCorrespHistory = RecordId;
            }
            // Makes the same link for the P60 history row, which the PayrollP60History getter
            // matches on together with function 4.
            if(__FetchedPayrollP60History && __PayrollP60History != null)
            {
                __PayrollP60History.LinkToSalesCorrespHistory = RecordId;
            }
            // A linked sales account claims this record for the sales module. Its code goes into
            // KeyField through ___InsertText at offset 0 with width 8, and the module pair becomes
            // S and 1 (Correspondence), the pair the SalesAccountsSl getter filters on.
            if(__FetchedSalesAccountsSl && __SalesAccountsSl != null)
            {
                KeyField = ___InsertText(__SalesAccountsSl.SalesAccountCode, KeyField, 0, 8);
                ModuleCode = "S";
                ModuleFunction = 1;
            }
            // Checked after the sales account, so when both an account and an employee are linked,
            // the employee's ___InsertText call runs last. The module pair then ends as W and 3
            // (Payslip), not S and 1.
            if (__FetchedPayrollEmployee && __PayrollEmployee != null)
            {
                KeyField = ___InsertText(__PayrollEmployee.EmployeeReference, KeyField, 0, 8);
                ModuleCode = "W";
                ModuleFunction = 3;
            }
        }

        /// <summary>
        /// Takes a fresh identifier from the base NewId(). The constructor calls this only when
        /// setRecordNewId is true; otherwise RecordId keeps its current value, and PreSave copies
        /// that value into any linked payroll rows.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion [ HOOK FUNCTIONS ]

        #region [ COPY FUNCTIONS ]

        /// <summary>
        /// Starts a fluent copy: optionally narrow it with WithFields or ExceptFields, then finish
        /// with Into for an existing target or AsSalesCorrespHistory for a new one. The request
        /// keeps a reference to this entity, so values are read when Into runs, not when CopyRecord
        /// is called.
        /// </summary>
        public SalesCorrespHistoryCopyRecordRequest CopyRecord()
        {
            return new SalesCorrespHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Builder holding a source entity and two field filters. Exclusion always beats inclusion,
        /// and an empty inclusion list means every member of Fields.
        /// </summary>
        public class SalesCorrespHistoryCopyRecordRequest
        {
            /// <summary>
            /// The source record; the copy reads from it and never writes to it.
            /// </summary>
            private SalesCorrespHistory ParentEntity { get; set; }
            private SalesCorrespHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction. Only columns named in Fields are ever copied, so
            /// RecordId, the two audit dates and the foreign-key columns never are.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SalesCorrespHistoryCopyRecordRequest(SalesCorrespHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, and the required first
            /// argument means the list is never left empty. Example: WithFields(Fields.KeyField,
            /// Fields.ModuleCode) leaves IncludedFields as [ModuleCode, KeyField], and a second
            /// WithFields call would discard both.
            /// </summary>
            public SalesCorrespHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                //Use the "With" Enums
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Uses the same replace behaviour for the exclusion list. A field named in both lists
            /// is not copied, because every check in Into tests exclusion first.
            /// </summary>
            public SalesCorrespHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                //Use the "Except" Enums
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each of the 17 Fields columns from the source onto template when the field is
            /// not excluded and the inclusion list is empty or names it. Example: after
            /// WithFields(ActionDate) and ExceptFields(ActionDate, Value1), ActionDate is skipped
            /// by the exclusion and every other field is skipped for not being included, so
            /// template ends up unchanged.
            /// </summary>
            public void Into(SalesCorrespHistory template)
            {
                // Every block below repeats this test. A new member added to Fields needs its own
                // block here, or it will never be copied.
                if (!ExcludedFields.Contains(Fields.ActionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionDate)))
                    template.ActionDate = ParentEntity.ActionDate;

                if (!ExcludedFields.Contains(Fields.CorrespBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespBalance)))
                    template.CorrespBalance = ParentEntity.CorrespBalance;

                if (!ExcludedFields.Contains(Fields.CorrespLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespLevel)))
                    template.CorrespLevel = ParentEntity.CorrespLevel;

                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;

                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;

                // KeyField, ModuleCode and ModuleFunction are filtered independently, so a partial
                // copy can pair a key from one record with another record's module. PreSave only
                // rewrites them when a relation on the target is loaded.
                if (!ExcludedFields.Contains(Fields.KeyField) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.KeyField)))
                    template.KeyField = ParentEntity.KeyField;

                if (!ExcludedFields.Contains(Fields.ModuleCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModuleCode)))
                    template.ModuleCode = ParentEntity.ModuleCode;

                if (!ExcludedFields.Contains(Fields.ModuleFunction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModuleFunction)))
                    template.ModuleFunction = ParentEntity.ModuleFunction;

                if (!ExcludedFields.Contains(Fields.PathAndNameOfPdf) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathAndNameOfPdf)))
                    template.PathAndNameOfPdf = ParentEntity.PathAndNameOfPdf;

                if (!ExcludedFields.Contains(Fields.ProcessDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessDate)))
                    template.ProcessDate = ParentEntity.ProcessDate;

                if (!ExcludedFields.Contains(Fields.PublisherDest) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PublisherDest)))
                    template.PublisherDest = ParentEntity.PublisherDest;

                if (!ExcludedFields.Contains(Fields.PublisherStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PublisherStatus)))
                    template.PublisherStatus = ParentEntity.PublisherStatus;

                // Copies the raw short, so a Deleted or Transaction status carries over to the
                // target unless excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SchedulerUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerUniqueId)))
                    template.SchedulerUniqueId = ParentEntity.SchedulerUniqueId;

                if (!ExcludedFields.Contains(Fields.StatusMessage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatusMessage)))
                    template.StatusMessage = ParentEntity.StatusMessage;

                if (!ExcludedFields.Contains(Fields.Value1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value1)))
                    template.Value1 = ParentEntity.Value1;

            }

            /// <summary>
            /// Builds the target first and then fills it. With a context, the context's
            /// GetNewSalesCorrespHistory is called with false and true. Without one, the
            /// parameterless constructor is used, so the copy has no ParentContext, no new
            /// RecordId, and null strings for any field Into skips.
            /// </summary>
            public SalesCorrespHistory AsSalesCorrespHistory()
            {
                SalesCorrespHistory template;

                // The cast to object forces a reference comparison with null, bypassing any
                // equality operator the context type may define.
                if ((object)ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesCorrespHistory(false, true);
                else
                    template = new SalesCorrespHistory();

                // Into runs after creation, so copied fields overwrite whatever the factory set,
                // while fields that are not copied keep the factory's values.
                Into(template);
                return template;
            }

        }

        /// <summary>
        /// Names every column the copy request can transfer. Member order has no effect, because
        /// Into tests each member explicitly.
        /// </summary>
        public enum Fields { ActionDate, CorrespBalance, CorrespLevel, CreationDate, CreationTime, CreationUser, KeyField, ModuleCode, ModuleFunction, PathAndNameOfPdf, ProcessDate, PublisherDest, PublisherStatus, RecordStatus, SchedulerUniqueId, StatusMessage, Value1 }

        #endregion [ COPY FUNCTIONS ]

        #region [ COLUMN MAPPINGS ]

        #region [ COLUMN MAPPINGS - PROGRAM-USED COLUMNS ]

        /// <summary>
        /// Module code
        /// </summary>
        [Column("zh_appcode")]
        [Display(Name = "Module code")]
        public virtual string ModuleCode { get; set; }
        /// <summary>
        /// Each mapped property in this region is shadowed by a NotMapped property under the raw
        /// column name. The shadow is marked Obsolete with error set to true, so any code still
        /// using the raw name fails to compile and is pointed at the readable property; the shadow
        /// is never persisted.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'ModuleCode' instead.", true)]
        public virtual string _zh_appcode { get; set; }//zh_appcode--- column disabled - end

        /// <summary>
        /// Module function
        /// Range: between -9.00 and 99.00
        /// </summary>
        [Column("zh_function")]
        [Display(Name = "Module function")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ModuleFunction { get; set; }//zh_function
        /// <summary>
        /// Shadow of ModuleFunction. That property is decimal, and its Range allows -9 to 99,
        /// although only 1 to 4 have meanings in ModuleFunctionEnum.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'ModuleFunction' instead.", true)]
        public virtual decimal _zh_function { get; set; }//--- column disabled - end

        /// <summary>
        /// Publisher dest.
        /// Range: between 0.00 and 9.00
        /// </summary>
        [Column("zh_pubdest")]
        [Display(Name = "Publisher dest.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PublisherDest { get; set; }//zh_pubdest
        /// <summary>
        /// Shadow of PublisherDest. Only codes 1 to 3 are decoded by PublisherDestEnum; the Range
        /// allows 0 to 9, so 0 and 4 to 9 pass validation but read back as Unknown.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'PublisherDest' instead.", true)]
        public virtual decimal _zh_pubdest { get; set; }//--- column disabled - end

        /// <summary>
        /// Process Date
        /// Required: supply a value of null or a valid date
        /// </summary>
        [Column("zh_date")]
        [Display(Name = "Process Date")]
        public virtual DateTime? ProcessDate { get; set; }//zh_date
        /// <summary>
        /// Shadow of ProcessDate. Like ActionDate and CreationDate, ProcessDate is nullable and
        /// stays null unless it is set directly or copied.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'ProcessDate' instead.", true)]
        public virtual DateTime? _zh_date { get; set; }//--- column disabled - end

        /// <summary>
        /// Key field
        /// </summary>
        [Column("zh_keyfield")]
        [Display(Name = "Key field")]
        public virtual string KeyField { get; set; }
        /// <summary>
        /// Shadow of KeyField. KeyField carries no length attribute, while PreSave and the two
        /// key-based getters all work on its first eight characters.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'KeyField' instead.", true)]
        public virtual string _zh_keyfield { get; set; }//--- column disabled - end

        /// <summary>
        /// Corresp. level
        /// Range: between 0.00 and 9.00
        /// </summary>
        [Column("zh_level")]
        [Display(Name = "Corresp. level")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrespLevel { get; set; }//zh_level
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'CorrespLevel' instead.", true)]
        public virtual decimal _zh_level { get; set; }//--- column disabled - end

        /// <summary>
        /// Corresp. balance
        /// Range: between -999999999999.00 and 9999999999999.00
        /// </summary>
        [Column("zh_balance")]
        [Display(Name = "Corresp. balance")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrespBalance { get; set; }//zh_balance
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'CorrespBalance' instead.", true)]
        public virtual decimal _zh_balance { get; set; }//--- column disabled - end

        /// <summary>
        /// Path and name of PDF
        /// </summary>
        [Column("zh_image")]
        [Display(Name = "Path and name of PDF")]
        public virtual string PathAndNameOfPdf { get; set; }//zh_image
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'PathAndNameOfPdf' instead.", true)]
        public virtual string _zh_image { get; set; }//--- column disabled - end

        /// <summary>
        /// Scheduler unique ID
        /// Range: between -999999999.00 and 9999999999.00
        /// </summary>
        [Column("zh_schid")]
        [Display(Name = "Scheduler unique ID")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SchedulerUniqueId { get; set; }//zh_schid
        /// <summary>
        /// Shadow of SchedulerUniqueId. Its Range bounds differ in magnitude on each side, as do
        /// those of CorrespBalance and Value1.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'SchedulerUniqueId' instead.", true)]
        public virtual decimal _zh_schid { get; set; }//--- column disabled - end

        /// <summary>
        /// Publisher status
        /// </summary>
        [Column("zh_status")]
        [Display(Name = "Publisher status")]
        public virtual string PublisherStatus { get; set; }
        /// <summary>
        /// Shadow of PublisherStatus, a one-letter code decoded by PublisherStatusEnum. The empty
        /// string set by SetDefaultValues reads back as Unknown.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'PublisherStatus' instead.", true)]
        public virtual string _zh_status { get; set; }//--- column disabled - end

        /// <summary>
        /// Status message
        /// </summary>
        [Column("zh_message")]
        [Display(Name = "Status message")]
        public virtual string StatusMessage { get; set; }
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'StatusMessage' instead.", true)]
        public virtual string _zh_message { get; set; }//--- column disabled - end

        /// <summary>
        /// Action date
        /// Required: supply a value of null or a valid date
        /// </summary>
        [Column("zh_actdate")]
        [Display(Name = "Action date")]
        public virtual DateTime? ActionDate { get; set; }//zh_actdate
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'ActionDate' instead.", true)]
        public virtual DateTime? _zh_actdate { get; set; }//--- column disabled - end

        /// <summary>
        /// Creation user
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation user")]
        public virtual string CreationUser { get; set; }
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }//--- column disabled - end

        /// <summary>
        /// Creation date
        /// Required: supply a value of null or a valid date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation date")]
        public virtual DateTime? CreationDate { get; set; }//sq_crdate
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }//--- column disabled - end

        /// <summary>
        /// Creation time
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation time")]
        public virtual string CreationTime { get; set; }
        /// <summary>
        /// Shadow of CreationTime, which is stored as text rather than as a time and defaults to an
        /// empty string.
        /// </summary>
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }//--- column disabled - end

        /// <summary>
        /// Value 1
        /// Range: between -999999999999.00 and 9999999999999.00
        /// </summary>
        [Column("zh_value1")]
        [Display(Name = "Value 1")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value1 { get; set; }//zh_value1
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'Value1' instead.", true)]
        public virtual decimal _zh_value1 { get; set; }//--- column disabled - end

        #endregion [ COLUMN MAPPINGS - PROGRAM-USED COLUMNS ]

        #region [ COLUMN MAPPINGS - SYSTEM-USED COLUMNS ]

        /// <summary>
        /// System columns. The OperaRequired attributes mark the creation date, modification date
        /// and state as required, and SetDefaultValues fills all three.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }//--- column disabled - end

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }//--- column disabled - end

        /// <summary>
        /// Holds the raw short that RecordStatusType decodes: 1 is Active, 2 is Deleted and 3 is
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]//--- column disabled - begin
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }//--- column disabled - end

        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) whist' - begin
        [Column("_fk_company_zpubhist_whist_payrollhistory_id")]
        [Display(Name = "Foreign key field for zpubhist to whist - SalesCorrespHistory to PayrollHistories")]
        public virtual int? _VirtualForeignKeyForfkcompanyzpubhistwhistpayrollhistoryid { get; set; }
        /// <summary>
        /// Obsolete shadow of the payroll history foreign-key column; use the _VirtualForeignKey
        /// property above it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzpubhistwhistpayrollhistoryid' instead.", true)]
        public virtual int? __fk_company_zpubhist_whist_payrollhistory_id { get; set; }

        /// <summary>
        /// Lazy navigation to the payroll history row whose LinkToSalesCorrespHistory equals this
        /// RecordId. Assigning it marks the relation fetched, so the getter then returns the
        /// assigned value without querying, and PreSave stamps RecordId onto it.
        /// </summary>
        [Display(Name = "History")]
        public virtual PayrollHistory PayrollHistory
        {
            get
            {
                // Queries only when nothing was fetched or assigned, the foreign-key column is
                // empty and the cache is null. When the foreign-key column has a value, the query
                // is skipped and the cached value is returned, null if never assigned, without
                // setting the fetched flag.
                if (!__FetchedPayrollHistory && ((!_VirtualForeignKeyForfkcompanyzpubhistwhistpayrollhistoryid.HasValue) && (__PayrollHistory == null)))
                {
                    CompanyDatabase context = (CompanyDatabase)ParentContext;
                    // Only an unset ParentContext reaches this throw; a context of another type
                    // fails at the cast above instead.
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // ModuleCode and ModuleFunction here are this record's own values, not columns
                    // of p. Unless this record is W with function 3, the filter matches no row and
                    // null is cached. Example: a record with code S and function 1 gets null even
                    // when a payroll row links to its RecordId.
                    __PayrollHistory = context.PayrollHistories.FirstOrDefault(p => ((p.LinkToSalesCorrespHistory == RecordId) && (ModuleCode == "W") && (ModuleFunction == 3)));
                    // Marks the relation fetched even when nothing came back, so a missing row is
                    // not queried again on every read.
                    __FetchedPayrollHistory = true;
                }
                return __PayrollHistory;
            }
            set
            {
                // Assigning null still marks the relation fetched. That stops further lazy loads,
                // and PreSave then skips the relation.
                __FetchedPayrollHistory = true;
                __PayrollHistory = value;
            }
        }
        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) whist' - end

        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) webp60' - begin
        [Column("_fk_company_zpubhist_webp60_payrollp60history_id")]
        [Display(Name = "Foreign key field for zpubhist to webp60 - SalesCorrespHistory to PayrollP60Histories")]
        public virtual int? _VirtualForeignKeyForfkcompanyzpubhistwebp60payrollp60historyid { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzpubhistwebp60payrollp60historyid' instead.", true)]
        public virtual int? __fk_company_zpubhist_webp60_payrollp60history_id { get; set; }

        /// <summary>
        /// Follows the same lazy pattern as PayrollHistory, but the filter requires this record's
        /// ModuleFunction to be 4 (P60) instead of 3.
        /// </summary>
        [Display(Name = "P60 History")]
        public virtual PayrollP60History PayrollP60History
        {
            get
            {
                if (!__FetchedPayrollP60History && ((!_VirtualForeignKeyForfkcompanyzpubhistwebp60payrollp60historyid.HasValue) && (__PayrollP60History == null)))
                {
                    CompanyDatabase context = (CompanyDatabase)ParentContext;
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    __PayrollP60History = context.PayrollP60Histories.FirstOrDefault(p => ((p.LinkToSalesCorrespHistory == RecordId) && (ModuleCode == "W") && (ModuleFunction == 4)));
                    __FetchedPayrollP60History = true;
                }
                return __PayrollP60History;
            }
            set
            {
                __FetchedPayrollP60History = true;
                __PayrollP60History = value;
            }
        }
        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) webp60' - end

        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) sname' - begin
        [Column("_fk_company_zpubhist_sname_salesaccountssl_sn_account")]
        [Display(Name = "Foreign key field for sname to zpubhist - SalesAccountsSl to SalesCorrespHistories")]
        public virtual string _VirtualForeignKeyForfkcompanyzpubhistsnamesalesaccountsslsnaccount { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzpubhistsnamesalesaccountsslsnaccount' instead.", true)]
        public virtual string __fk_company_zpubhist_sname_salesaccountssl_sn_account { get; set; }

        /// <summary>
        /// Lazy navigation to the sales account whose code equals the first eight characters of
        /// KeyField, the span PreSave writes for a linked account. Here the string foreign-key
        /// column is tested for null instead of with HasValue.
        /// </summary>
        [Display(Name = "Account")]
        public virtual SalesAccount SalesAccountsSl
        {
            get
            {
                if (!__FetchedSalesAccountsSl && ((_VirtualForeignKeyForfkcompanyzpubhistsnamesalesaccountsslsnaccount == null) && (__SalesAccountsSl == null)))
                {
                    CompanyDatabase context = (CompanyDatabase)ParentContext;
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches only while this record has module S and function 1. Example:
                    // KeyField "ABC00001XYZ" with S and 1 looks up account code "ABC00001"; with
                    // any other module pair the result is null.
                    __SalesAccountsSl = context.SalesAccounts.FirstOrDefault(p => ((ModuleCode == "S") && (ModuleFunction == 1) && (p.SalesAccountCode == KeyField.Substring(0, 8))));
                    __FetchedSalesAccountsSl = true;
                }
                return __SalesAccountsSl;
            }
            set
            {
                __FetchedSalesAccountsSl = true;
                __SalesAccountsSl = value;
            }
        }
        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) sname' - end

        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) wname' - begin
        [Column("_fk_company_zpubhist_wname_payrollemployee_wn_ref")]
        [Display(Name = "Foreign key field for wname to zpubhist - PayrollEmployee to SalesCorrespHistories")]
        public virtual string _VirtualForeignKeyForfkcompanyzpubhistwnamepayrollemployeewnref { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyzpubhistwnamepayrollemployeewnref' instead.", true)]
        public virtual string __fk_company_zpubhist_wname_payrollemployee_wn_ref { get; set; }

        /// <summary>
        /// Lazy navigation to the employee whose reference equals the first eight characters of
        /// KeyField. It requires this record to be W with function 3, the same pair PreSave sets
        /// when an employee is linked.
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee PayrollEmployee
        {
            get
            {
                if (!__FetchedPayrollEmployee && ((_VirtualForeignKeyForfkcompanyzpubhistwnamepayrollemployeewnref == null) && (__PayrollEmployee == null)))
                {
                    CompanyDatabase context = (CompanyDatabase)ParentContext;
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Uses the same W and 3 pair as PayrollHistory, so a payslip record can
                    // resolve both its employee and its payroll history row.
                    __PayrollEmployee = context.PayrollEmployees.FirstOrDefault(p => ((p.EmployeeReference == KeyField.Substring(0, 8)) && (ModuleCode == "W") && (ModuleFunction == 3)));
                    __FetchedPayrollEmployee = true;
                }
                return __PayrollEmployee;
            }
            set
            {
                __FetchedPayrollEmployee = true;
                __PayrollEmployee = value;
            }
        }
        //--- relationship field with '(Source) zpubhist' to '(Destination/Related) wname' - end

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Decodes the stored short. Any value outside 1 to 3, including the 0 on an instance
            // built without defaults, reads as UnknownType.
            get
            {
                short RecordStatusTypeDefault = 1;
                short RecordStatusTypeDelete = 2;
                short RecordStatusTypeTrans = 3;

                if (RecordStatus == RecordStatusTypeDefault)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == RecordStatusTypeDelete)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == RecordStatusTypeTrans)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
            // RecordStatus as it was, so code 3 can be read through this property but not written.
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

        #endregion [ COLUMN MAPPINGS - SYSTEM-USED COLUMNS ]

        #region [ PSEUDO ENUM FIELD MAPPINGS ]

        /// <summary>
        /// Two-way mapping between the ModuleCode letters and the enum: P is Purchase, S is Sales
        /// and W is Payroll. The comparisons are exact and case-sensitive, so a lower-case or
        /// space-padded code reads as Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Module code")]
        public SalesCorrespHistoryModuleCodeEnums ModuleCodeEnum
        {
            get
            {
                if (ModuleCode == "P")
                    return SalesCorrespHistoryModuleCodeEnums.Purchase;
                else if (ModuleCode == "S")
                    return SalesCorrespHistoryModuleCodeEnums.Sales;
                else if (ModuleCode == "W")
                    return SalesCorrespHistoryModuleCodeEnums.Payroll;
                else
                    return SalesCorrespHistoryModuleCodeEnums.Unknown;
            }
            // Setting Unknown matches no case and leaves ModuleCode unchanged.
            set
            {
                switch (value)
                {
                    case SalesCorrespHistoryModuleCodeEnums.Purchase:
                        ModuleCode = "P";
                        break;
                    case SalesCorrespHistoryModuleCodeEnums.Sales:
                        ModuleCode = "S";
                        break;
                    case SalesCorrespHistoryModuleCodeEnums.Payroll:
                        ModuleCode = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for the same three codes. It returns an empty string wherever
        /// ModuleCodeEnum would return Unknown.
        /// </summary>
        [Computed]

        [Display(Name = "Module code")]
        public virtual string ModuleCodeDisplayText
        {
            get
            {
                if (ModuleCode == "P")
                    return "Purchase";
                else if (ModuleCode == "S")
                    return "Sales";
                else if (ModuleCode == "W")
                    return "Payroll";
                else
                    return "";
            }
        }

        /// <summary>
        /// ModuleFunction is decimal, so these are exact decimal comparisons: 3.0 reads as Payslip,
        /// while 3.5 reads as Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Module function")]
        public SalesCorrespHistoryModuleFunctionEnums ModuleFunctionEnum
        {
            get
            {
                if (ModuleFunction == 1)
                    return SalesCorrespHistoryModuleFunctionEnums.Correspondence;
                else if (ModuleFunction == 2)
                    return SalesCorrespHistoryModuleFunctionEnums.Password;
                else if (ModuleFunction == 3)
                    return SalesCorrespHistoryModuleFunctionEnums.Payslip;
                else if (ModuleFunction == 4)
                    return SalesCorrespHistoryModuleFunctionEnums.P60;
                else
                    return SalesCorrespHistoryModuleFunctionEnums.Unknown;
            }
            // Each known member writes its code from 1 to 4; Unknown matches no case and leaves
            // ModuleFunction unchanged.
            set
            {
                switch (value)
                {
                    case SalesCorrespHistoryModuleFunctionEnums.Correspondence:
                        ModuleFunction = 1;
                        break;
                    case SalesCorrespHistoryModuleFunctionEnums.Password:
                        ModuleFunction = 2;
                        break;
                    case SalesCorrespHistoryModuleFunctionEnums.Payslip:
                        ModuleFunction = 3;
                        break;
                    case SalesCorrespHistoryModuleFunctionEnums.P60:
                        ModuleFunction = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Labels for functions 1 to 4, and an empty string for anything else, including the 0 on a
        /// new record.
        /// </summary>
        [Computed]

        [Display(Name = "Module function")]
        public virtual string ModuleFunctionDisplayText
        {
            get
            {
                if (ModuleFunction == 1)
                    return "Correspondence";
                else if (ModuleFunction == 2)
                    return "Password";
                else if (ModuleFunction == 3)
                    return "Payslip";
                else if (ModuleFunction == 4)
                    return "P60";
                else
                    return "";
            }
        }

        /// <summary>
        /// Maps 1 to Print, 2 to EMail and 3 to Scheduled. SetDefaultValues does not set
        /// PublisherDest, so a new record holds 0 and reads as Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Publisher dest.")]
        public SalesCorrespHistoryPublisherDestEnums PublisherDestEnum
        {
            get
            {
                if (PublisherDest == 1)
                    return SalesCorrespHistoryPublisherDestEnums.Print;
                else if (PublisherDest == 2)
                    return SalesCorrespHistoryPublisherDestEnums.EMail;
                else if (PublisherDest == 3)
                    return SalesCorrespHistoryPublisherDestEnums.Scheduled;
                else
                    return SalesCorrespHistoryPublisherDestEnums.Unknown;
            }
            // Unknown matches no case and writes nothing.
            set
            {
                switch (value)
                {
                    case SalesCorrespHistoryPublisherDestEnums.Print:
                        PublisherDest = 1;
                        break;
                    case SalesCorrespHistoryPublisherDestEnums.EMail:
                        PublisherDest = 2;
                        break;
                    case SalesCorrespHistoryPublisherDestEnums.Scheduled:
                        PublisherDest = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// The label spells the EMail member as "E-mail"; any other unknown code gives an empty
        /// string.
        /// </summary>
        [Computed]

        [Display(Name = "Publisher dest.")]
        public virtual string PublisherDestDisplayText
        {
            get
            {
                if (PublisherDest == 1)
                    return "Print";
                else if (PublisherDest == 2)
                    return "E-mail";
                else if (PublisherDest == 3)
                    return "Scheduled";
                else
                    return "";
            }
        }

        /// <summary>
        /// Six one-letter codes map to enum members, and the letters do not follow the member
        /// names: P is EMailSent and L is Printed. Check the mapping here rather than guessing a
        /// letter from a member name.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Publisher status")]
        public SalesCorrespHistoryPublisherStatusEnums PublisherStatusEnum
        {
            get
            {
                if (PublisherStatus == "F")
                    return SalesCorrespHistoryPublisherStatusEnums.EMailFailed;
                else if (PublisherStatus == "L")
                    return SalesCorrespHistoryPublisherStatusEnums.Printed;
                else if (PublisherStatus == "P")
                    return SalesCorrespHistoryPublisherStatusEnums.EMailSent;
                else if (PublisherStatus == "R")
                    return SalesCorrespHistoryPublisherStatusEnums.EMailPending;
                else if (PublisherStatus == "S")
                    return SalesCorrespHistoryPublisherStatusEnums.Scheduled;
                else if (PublisherStatus == "T")
                    return SalesCorrespHistoryPublisherStatusEnums.GenerationPending;
                else
                    return SalesCorrespHistoryPublisherStatusEnums.Unknown;
            }
            // The exact inverse of the getter for the six known members; Unknown leaves
            // PublisherStatus unchanged.
            set
            {
                switch (value)
                {
                    case SalesCorrespHistoryPublisherStatusEnums.EMailFailed:
                        PublisherStatus = "F";
                        break;
                    case SalesCorrespHistoryPublisherStatusEnums.Printed:
                        PublisherStatus = "L";
                        break;
                    case SalesCorrespHistoryPublisherStatusEnums.EMailSent:
                        PublisherStatus = "P";
                        break;
                    case SalesCorrespHistoryPublisherStatusEnums.EMailPending:
                        PublisherStatus = "R";
                        break;
                    case SalesCorrespHistoryPublisherStatusEnums.Scheduled:
                        PublisherStatus = "S";
                        break;
                    case SalesCorrespHistoryPublisherStatusEnums.GenerationPending:
                        PublisherStatus = "T";
                        break;
                }
            }
        }

        /// <summary>
        /// Human-readable label for the six status codes, in the same order as PublisherStatusEnum.
        /// An empty or unrecognised code gives an empty string.
        /// </summary>
        [Computed]

        [Display(Name = "Publisher status")]
        public virtual string PublisherStatusDisplayText
        {
            get
            {
                if (PublisherStatus == "F")
                    return "E-mail failed";
                else if (PublisherStatus == "L")
                    return "Printed";
                else if (PublisherStatus == "P")
                    return "E-mail sent";
                else if (PublisherStatus == "R")
                    return "E-mail pending";
                else if (PublisherStatus == "S")
                    return "Scheduled";
                else if (PublisherStatus == "T")
                    return "Generation pending";
                else
                    return "";
            }
        }

        #endregion [ PSEUDO ENUM FIELD MAPPINGS ]
        #endregion [ COLUMN MAPPINGS ]

    }
}
