/*
 * Maps one row of table dmcrmconf onto a model whose properties carry Column attributes. Each
 * column also has an alias property named after the raw column, which is unmapped and blocked at
 * compile time. A record starts bare, or through the context constructor with empty strings, both
 * record dates from this.Now(), status 1 and, if asked, a RecordId from NewId(). CopyRecord
 * returns a nested request that keeps a reference to the source; WithFields and ExceptFields set
 * the lists that Into applies, field by field, when it copies values onto a target record.
 * AsCRMOption builds that target itself. The Fields enum lists the copyable properties, and
 * RecordStatusType translates the numeric status to and from an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table attribute, GetTableName and GetDatabaseTableName all spell the same table name. A
    /// rename must change all three, because the attribute drives the mapping while the two methods
    /// hand the name to callers as plain strings.
    /// </summary>
    [Table("dmcrmconf")]
    public class CRMOption : CoreModelClass
    {
        #region Base
        /// <summary>
        /// Instance override of the base-class hook, for code that holds a CoreModelClass reference
        /// and needs the table name without knowing the concrete type.
        /// </summary>
        public override string GetTableName()
        {
            // Same literal as the Table attribute above and the static method below.
            return "dmcrmconf";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance yet, such as code building
        /// a query before any record exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Returns the identical string to the override, so either method can be used.
            return "dmcrmconf";
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public CRMOption()
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parentContext">Handle to parent context (needed as this model may potentially interacts with more than one database during its lifetime)</param>
        /// <param name="setDefaultValues">Whether to set field default values</param>
        /// <param name="setRecordNewId">Whether to set new record id</param>
        public CRMOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is assigned before the optional steps, so it is already in place when
            // SetDefaultValues calls this.Now() and SetNewRecordId calls NewId(). AsCRMOption on a
            // copy request later reads this field to decide how the new record is built.
            ParentContext = parentContext;

            // The two flags are independent: SetDefaultValues never touches RecordId, and
            // SetNewRecordId assigns nothing else. new CRMOption(ctx, false, true) therefore gets
            // an id but none of the values SetDefaultValues would assign.
            if (setDefaultValues) SetDefaultValues();
            // Only RecordId is set here, so swapping the order of the two calls would not change
            // the result.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Set default field values
        /// </summary>
        public void SetDefaultValues()
        {
            // Each string column is given an empty string rather than left unset, so code reading
            // a fresh record can compare or concatenate without null checks. Bool, int and decimal
            // columns are not assigned here and keep their type defaults, false and zero.
            SmsAccountId = "";
            SmsPassword = "";
            SmsEmail = "";
            SmsPrefix = "";
            // HdPromptPreMail is a string backed by column smsprefixe, next to the SMS prefix
            // column smsprefixi, and is blanked with the other text columns.
            HdPromptPreMail = "";
            // PafIdStrring keeps this spelling in the property, the Fields member and the Into
            // check. Renaming one of them means renaming all three.
            PafIdStrring = "";
            TtwAccount = "";
            TtwUser = "";
            TtwPassword = "";
            // The four Ttw strings start empty together; nothing here checks them against each
            // other.
            TtwDefaultMap = "";
            SmsFrom = "";
            DefaultLetterTemplate = "";
            DefaultTemplate = "";
            DefaultMailmerge = "";
            DefaultSpreadsheet = "";
            // dmcrmconfDefaultDateDisplay is the property on column datedisp; like the other text
            // columns it starts as an empty string.
            dmcrmconfDefaultDateDisplay = "";
            MailStorageFolder = "";
            // The two Outlook id strings, columns ctstoreid and ctentryid, both start empty.
            dmcrmconfOutlookStoreId = "";
            dmcrmconfOutlookEntryId = "";
            OutlookContactFolder = "";
            EmailTemplateText = "";
            CoveringLetterTemplate = "";
            DefaultCoveringLetterFolder = "";
            DefaultTechnicalSpecFolder = "";
            QuotationStorageFolder = "";
            ContactLetterTemplate = "";
            HelpdeskLetterTemplate = "";
            OpportunityLetterTemplate = "";
            ContractLetterTemplate = "";
            SchedulerActivityType = "";
            ContractRenewalActivityType = "";
            EmailTemplate = "";
            // The three opportunity value columns are declared as strings, not numbers, so their
            // default is an empty string rather than zero.
            OpportunityValue1 = "";
            OpportunityValue2 = "";
            OpportunityValue3 = "";
            // CheckText2 to CheckText5 are four separate strings; the class has no CheckText1
            // property to set.
            CheckText2 = "";
            CheckText3 = "";
            CheckText4 = "";
            CheckText5 = "";
            DefaultReturnWarehouse = "";
            InstallationActivityType = "";
            // The next-document reference strings start empty; nothing in this class increments or
            // formats them.
            NextHelpdeskDocumentReference = "";
            NextContractDocumentReference = "";
            NextInstallationDocumentReference = "";
            WorksheetDocumentComment1 = "";
            WorksheetDocumentComment2 = "";
            WorksheetDocumentCustReference = "";
            WorksheetDocumentExtraReference = "";
            // The extra date columns for worksheets and contracts are strings. They default to an
            // empty string here and are not stamped with this.Now() like the two record dates
            // below.
            WorksheetDocumentExtraDate = "";
            ContractDocumentComment1 = "";
            ContractDocumentComment2 = "";
            ContractDocumentCustReference = "";
            ContractDocumentExtraReference = "";
            ContractDocumentExtraDate = "";
            WorksheetDetail = "";
            ContractDetail = "";
            WorksheetExtendedDescription = "";
            NextCreditNoteDocumentReference = "";
            DefaultBillingItemAnalysis = "";
            // Calendar start and end times are strings too and start empty; nothing in this class
            // parses or orders them.
            CalendarStartTime = "";
            CalendarEndTime = "";
            // The four default job type strings, for the suffixes Hd, Pm, In and Cr, each start
            // empty.
            DefaultJobTypeHd = "";
            DefaultJobTypePm = "";
            DefaultJobTypeIn = "";
            DefaultJobTypeCr = "";
            HdUnitLengthOfTimeDisplay = "";
            // These two look alike but are separate properties.
            // dmcrmconf_AcUnitLengthOfTimeDisplay maps to column acnotunit and
            // dmcrmconfAcUnitLengthOfTimeDisplay to column sonotunit, so both need their own
            // assignment.
            dmcrmconf_AcUnitLengthOfTimeDisplay = "";
            dmcrmconfAcUnitLengthOfTimeDisplay = "";
            // The creation and modification dates come from two separate this.Now() calls, so they
            // need not be identical. Both columns carry OperaRequired with the date type, and this
            // is where a defaulted record gets values for them.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // Status 1 is the value RecordStatusType reads as Active, so a defaulted record starts
            // active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set new record Id
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId comes from the base class. Calling this method again replaces the current
            // RecordId with a fresh value. Into never copies RecordId, which is how a copied
            // record keeps an id of its own.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy this entity to another
        /// </summary>
        public CRMOptionCopyRecordRequest CopyRecord()
        {
            // Nothing is copied yet: the request keeps a reference to this record and reads its
            // properties only when Into or AsCRMOption runs, so edits made to the source in
            // between are included. A typical chain is
            // source.CopyRecord().ExceptFields(Fields.RecordStatus).Into(target).
            return new CRMOptionCopyRecordRequest(this);
        }

        /// <summary>
        /// Request to copy the fields of a CRMOption record
        /// </summary>
        public class CRMOptionCopyRecordRequest
        {
            /// <summary>
            /// CRMOptionCopyRecordRequest Parent entity
            /// </summary>
            private CRMOption ParentEntity { get; set; }

            /// <summary>
            /// CRMOptionCopyRecordRequest Template Sales Account
            /// </summary>
            private CRMOption TemplateSalesAccount { get; set; }

            /// <summary>
            /// CRMOptionCopyRecordRequest Included Records
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// CRMOptionCopyRecordRequest Excluded Records
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// CRMOptionCopyRecordRequest Constructor
            /// </summary>
            /// <param name="entity">Parent entity</param>
            public CRMOptionCopyRecordRequest(CRMOption entity)
            {
                // Stores the reference, not a snapshot. The include and exclude lists start empty,
                // which Into treats as copy every field.
                ParentEntity = entity;
            }

            /// <summary>
            /// Only which CRMOption Fields To Copy
            /// </summary>
            /// <param name="field">Field to copy</param>
            /// <param name="fields">Fields to copy</param>
            public CRMOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Assignment replaces any list set by an earlier WithFields call instead of adding
                // to it, so WithFields(A).WithFields(B) copies only B. The required first
                // parameter means at least one field is always named, so once WithFields is called
                // the request cannot fall back to copying everything.
                IncludedFields = fields.ToList();
                // The required field is appended after the params array, so WithFields(A, B, C)
                // stores [B, C, A]. Order does not matter because Into only asks Contains, and
                // naming a field twice just stores it twice.
                IncludedFields.Add(field);
                // Returning the same request lets calls chain straight into Into or AsCRMOption.
                return this;
            }

            /// <summary>
            /// Exclude which CRMOption Fields To Copy
            /// </summary>
            /// <param name="field">Field to copy</param>
            /// <param name="fields">Fields to copy</param>
            public CRMOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces, rather than extends, any earlier exclusion list, just as WithFields
                // does for inclusions; ExceptFields(A).ExceptFields(B) excludes only B.
                ExcludedFields = fields.ToList();
                // Same ordering as WithFields: ExceptFields(A, B) stores [B, A]. One required
                // argument means an exclusion call always excludes at least one field.
                ExcludedFields.Add(field);
                // Exclusion can be combined with WithFields on the same request, and Into lets the
                // exclusion win when a field appears in both lists.
                return this;
            }

            /// <summary>
            /// Copy this entity 
            /// </summary>
            /// <param name="template">New entity to create</param>
            public void Into(CRMOption template)
            {
                // Copy fields into record
                if (!ExcludedFields.Contains(Fields.AcNoOfUnitsMsgDisplayed) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AcNoOfUnitsMsgDisplayed)))
                    template.AcNoOfUnitsMsgDisplayed = ParentEntity.AcNoOfUnitsMsgDisplayed;
                // Each block applies one rule: a field is copied when it is not excluded and
                // either no inclusion list exists or the field is in it. Trace
                // WithFields(AllocatedCallColour, BankHolidayColour) with
                // ExceptFields(BankHolidayColour). AllocatedCallColour passes both tests and is
                // copied. BankHolidayColour fails the exclusion test and keeps the target's value.
                if (!ExcludedFields.Contains(Fields.AllocatedCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedCallColour)))
                    template.AllocatedCallColour = ParentEntity.AllocatedCallColour;
                // A field that fails the test is not touched, so the target keeps its own value.
                // Into overwrites the selected fields and never clears the rest.
                if (!ExcludedFields.Contains(Fields.AnalyseContractBillingFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalyseContractBillingFlag)))
                    template.AnalyseContractBillingFlag = ParentEntity.AnalyseContractBillingFlag;
                // Bool flags are copied by value, so toggling the flag on either record afterwards
                // does not affect the other.
                if (!ExcludedFields.Contains(Fields.AnalyseHelpdeskBillingFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalyseHelpdeskBillingFlag)))
                    template.AnalyseHelpdeskBillingFlag = ParentEntity.AnalyseHelpdeskBillingFlag;
                // AnalyseHelpdeskToOwner (column lanalhelpo) is selected separately from
                // AnalyseHelpdeskBillingFlag (column lanalhelp); excluding one leaves the other
                // in.
                if (!ExcludedFields.Contains(Fields.AnalyseHelpdeskToOwner) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalyseHelpdeskToOwner)))
                    template.AnalyseHelpdeskToOwner = ParentEntity.AnalyseHelpdeskToOwner;
                // AnalyseInstalllBillingFlag keeps its triple-l spelling in the property and the
                // Fields member alike.
                if (!ExcludedFields.Contains(Fields.AnalyseInstalllBillingFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalyseInstalllBillingFlag)))
                    template.AnalyseInstalllBillingFlag = ParentEntity.AnalyseInstalllBillingFlag;
                // With no lists set, every check passes and all members of Fields are copied.
                // Fields and this method hold one check per member in the same order, so a new
                // column needs both an enum member and a block here to take part in copying.
                if (!ExcludedFields.Contains(Fields.AutoAccountCodes) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutoAccountCodes)))
                    template.AutoAccountCodes = ParentEntity.AutoAccountCodes;
                // Colours are decimals. The copied value is not checked against the Range on the
                // property, so whatever the source holds lands in the target.
                if (!ExcludedFields.Contains(Fields.BankHolidayColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankHolidayColour)))
                    template.BankHolidayColour = ParentEntity.BankHolidayColour;
                // Each check scans both lists with List.Contains, so a run of Into costs one pass
                // over each list per field; with lists of a few entries this is negligible.
                if (!ExcludedFields.Contains(Fields.BulkUpdateOfRemote) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BulkUpdateOfRemote)))
                    template.BulkUpdateOfRemote = ParentEntity.BulkUpdateOfRemote;
                // CalendarEndTime is copied before CalendarStartTime only because the checks
                // follow the alphabetical order of Fields. Each property is independent, so
                // assignment order has no effect.
                if (!ExcludedFields.Contains(Fields.CalendarEndTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalendarEndTime)))
                    template.CalendarEndTime = ParentEntity.CalendarEndTime;
                if (!ExcludedFields.Contains(Fields.CalendarStartTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalendarStartTime)))
                    template.CalendarStartTime = ParentEntity.CalendarStartTime;
                // CanOverrideAccountStopFlag (column stopovr) and PreventScheduleAccountStop
                // (column accountstop) are separate flags, and each needs its own entry to be
                // excluded.
                if (!ExcludedFields.Contains(Fields.CanOverrideAccountStopFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CanOverrideAccountStopFlag)))
                    template.CanOverrideAccountStopFlag = ParentEntity.CanOverrideAccountStopFlag;
                if (!ExcludedFields.Contains(Fields.CheckForActivityClash) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckForActivityClash)))
                    template.CheckForActivityClash = ParentEntity.CheckForActivityClash;
                // CheckText2 to CheckText5 are separate strings with separate checks. Fields has
                // no CheckText1 member, so no such value is copied here.
                if (!ExcludedFields.Contains(Fields.CheckText2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckText2)))
                    template.CheckText2 = ParentEntity.CheckText2;
                if (!ExcludedFields.Contains(Fields.CheckText3) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckText3)))
                    template.CheckText3 = ParentEntity.CheckText3;
                if (!ExcludedFields.Contains(Fields.CheckText4) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckText4)))
                    template.CheckText4 = ParentEntity.CheckText4;
                if (!ExcludedFields.Contains(Fields.CheckText5) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckText5)))
                    template.CheckText5 = ParentEntity.CheckText5;
                // CompletedSlaCallColour is backed by column s6colour, whose Display label is
                // Broken SLA Call Colour. When matching a screen label to this copy, go by the
                // property name and column, not the label.
                if (!ExcludedFields.Contains(Fields.CompletedSlaCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletedSlaCallColour)))
                    template.CompletedSlaCallColour = ParentEntity.CompletedSlaCallColour;
                // The letter template strings are copied as references. That is harmless because
                // strings are immutable, and reassigning one on the target does not change the
                // source.
                if (!ExcludedFields.Contains(Fields.ContactLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactLetterTemplate)))
                    template.ContactLetterTemplate = ParentEntity.ContactLetterTemplate;
                if (!ExcludedFields.Contains(Fields.ContractDetail) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDetail)))
                    template.ContractDetail = ParentEntity.ContractDetail;
                // The contract document comment, reference and date strings each have their own
                // member, so ExceptFields can keep any subset of them on the target.
                if (!ExcludedFields.Contains(Fields.ContractDocumentComment1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDocumentComment1)))
                    template.ContractDocumentComment1 = ParentEntity.ContractDocumentComment1;
                if (!ExcludedFields.Contains(Fields.ContractDocumentComment2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDocumentComment2)))
                    template.ContractDocumentComment2 = ParentEntity.ContractDocumentComment2;
                if (!ExcludedFields.Contains(Fields.ContractDocumentCustReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDocumentCustReference)))
                    template.ContractDocumentCustReference = ParentEntity.ContractDocumentCustReference;
                // ContractDocumentExtraDate comes before ContractDocumentExtraReference in Fields
                // order. Both are strings, and no date parsing happens during the copy.
                if (!ExcludedFields.Contains(Fields.ContractDocumentExtraDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDocumentExtraDate)))
                    template.ContractDocumentExtraDate = ParentEntity.ContractDocumentExtraDate;
                if (!ExcludedFields.Contains(Fields.ContractDocumentExtraReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractDocumentExtraReference)))
                    template.ContractDocumentExtraReference = ParentEntity.ContractDocumentExtraReference;
                if (!ExcludedFields.Contains(Fields.ContractLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractLetterTemplate)))
                    template.ContractLetterTemplate = ParentEntity.ContractLetterTemplate;
                if (!ExcludedFields.Contains(Fields.ContractRenewalActivityType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractRenewalActivityType)))
                    template.ContractRenewalActivityType = ParentEntity.ContractRenewalActivityType;
                // CopyCompanyMemoToLedger is one flag among many. There is no grouping of related
                // fields, so leaving it out takes ExceptFields(Fields.CopyCompanyMemoToLedger) on
                // its own or with others.
                if (!ExcludedFields.Contains(Fields.CopyCompanyMemoToLedger) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CopyCompanyMemoToLedger)))
                    template.CopyCompanyMemoToLedger = ParentEntity.CopyCompanyMemoToLedger;
                if (!ExcludedFields.Contains(Fields.CoveringLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CoveringLetterTemplate)))
                    template.CoveringLetterTemplate = ParentEntity.CoveringLetterTemplate;
                if (!ExcludedFields.Contains(Fields.DefaultBillingItemAnalysis) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultBillingItemAnalysis)))
                    template.DefaultBillingItemAnalysis = ParentEntity.DefaultBillingItemAnalysis;
                if (!ExcludedFields.Contains(Fields.DefaultCoveringLetterFolder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultCoveringLetterFolder)))
                    template.DefaultCoveringLetterFolder = ParentEntity.DefaultCoveringLetterFolder;
                // DefaultDocketNumberToCallReference is a bool column, docketdef, copied like the
                // other flags.
                if (!ExcludedFields.Contains(Fields.DefaultDocketNumberToCallReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultDocketNumberToCallReference)))
                    template.DefaultDocketNumberToCallReference = ParentEntity.DefaultDocketNumberToCallReference;
                // DefaultHelpdeskOwner is the only int column in the record. It is copied as a raw
                // number, without checking that it refers to anything.
                if (!ExcludedFields.Contains(Fields.DefaultHelpdeskOwner) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultHelpdeskOwner)))
                    template.DefaultHelpdeskOwner = ParentEntity.DefaultHelpdeskOwner;
                // The four default job type strings are copied in the order Cr, Hd, In, Pm because
                // Fields is sorted by name.
                if (!ExcludedFields.Contains(Fields.DefaultJobTypeCr) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultJobTypeCr)))
                    template.DefaultJobTypeCr = ParentEntity.DefaultJobTypeCr;
                if (!ExcludedFields.Contains(Fields.DefaultJobTypeHd) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultJobTypeHd)))
                    template.DefaultJobTypeHd = ParentEntity.DefaultJobTypeHd;
                if (!ExcludedFields.Contains(Fields.DefaultJobTypeIn) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultJobTypeIn)))
                    template.DefaultJobTypeIn = ParentEntity.DefaultJobTypeIn;
                if (!ExcludedFields.Contains(Fields.DefaultJobTypePm) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultJobTypePm)))
                    template.DefaultJobTypePm = ParentEntity.DefaultJobTypePm;
                if (!ExcludedFields.Contains(Fields.DefaultLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultLetterTemplate)))
                    template.DefaultLetterTemplate = ParentEntity.DefaultLetterTemplate;
                if (!ExcludedFields.Contains(Fields.DefaultMailmerge) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultMailmerge)))
                    template.DefaultMailmerge = ParentEntity.DefaultMailmerge;
                if (!ExcludedFields.Contains(Fields.DefaultReturnWarehouse) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultReturnWarehouse)))
                    template.DefaultReturnWarehouse = ParentEntity.DefaultReturnWarehouse;
                if (!ExcludedFields.Contains(Fields.DefaultSpreadsheet) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultSpreadsheet)))
                    template.DefaultSpreadsheet = ParentEntity.DefaultSpreadsheet;
                if (!ExcludedFields.Contains(Fields.DefaultTechnicalSpecFolder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultTechnicalSpecFolder)))
                    template.DefaultTechnicalSpecFolder = ParentEntity.DefaultTechnicalSpecFolder;
                if (!ExcludedFields.Contains(Fields.DefaultTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultTemplate)))
                    template.DefaultTemplate = ParentEntity.DefaultTemplate;
                // DefaultViewsToCurrentUser (column dcurruser) is a flag; excluding it leaves the
                // target's own setting in place.
                if (!ExcludedFields.Contains(Fields.DefaultViewsToCurrentUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultViewsToCurrentUser)))
                    template.DefaultViewsToCurrentUser = ParentEntity.DefaultViewsToCurrentUser;
                // The underscore and non-underscore dmcrmconf members are separate fields. This
                // one copies the acnotunit value and a later block copies sonotunit, so excluding
                // one does not exclude the other.
                if (!ExcludedFields.Contains(Fields.dmcrmconf_AcUnitLengthOfTimeDisplay) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconf_AcUnitLengthOfTimeDisplay)))
                    template.dmcrmconf_AcUnitLengthOfTimeDisplay = ParentEntity.dmcrmconf_AcUnitLengthOfTimeDisplay;
                // dmcrmconf_SendNotificationsToOwner (column sosnoto) and
                // dmcrmconfSendNotificationsToOwner (column hdsnoto) are likewise distinct flags
                // that share the display label Send Notifications To Owner.
                if (!ExcludedFields.Contains(Fields.dmcrmconf_SendNotificationsToOwner) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconf_SendNotificationsToOwner)))
                    template.dmcrmconf_SendNotificationsToOwner = ParentEntity.dmcrmconf_SendNotificationsToOwner;
                if (!ExcludedFields.Contains(Fields.dmcrmconfAcUnitLengthOfTimeDisplay) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfAcUnitLengthOfTimeDisplay)))
                    template.dmcrmconfAcUnitLengthOfTimeDisplay = ParentEntity.dmcrmconfAcUnitLengthOfTimeDisplay;
                if (!ExcludedFields.Contains(Fields.dmcrmconfDefaultDateDisplay) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfDefaultDateDisplay)))
                    template.dmcrmconfDefaultDateDisplay = ParentEntity.dmcrmconfDefaultDateDisplay;
                // The Outlook entry and store ids are copied like any other string. A copy that
                // should keep its own must name both in ExceptFields.
                if (!ExcludedFields.Contains(Fields.dmcrmconfOutlookEntryId) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfOutlookEntryId)))
                    template.dmcrmconfOutlookEntryId = ParentEntity.dmcrmconfOutlookEntryId;
                if (!ExcludedFields.Contains(Fields.dmcrmconfOutlookStoreId) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfOutlookStoreId)))
                    template.dmcrmconfOutlookStoreId = ParentEntity.dmcrmconfOutlookStoreId;
                if (!ExcludedFields.Contains(Fields.dmcrmconfSendNotificationsToOwner) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfSendNotificationsToOwner)))
                    template.dmcrmconfSendNotificationsToOwner = ParentEntity.dmcrmconfSendNotificationsToOwner;
                // dmcrmconfTransferActivitiesToOutlook (column transact) is a different flag from
                // TransferContactsToOutlook (column transcont), which is copied much further down.
                if (!ExcludedFields.Contains(Fields.dmcrmconfTransferActivitiesToOutlook) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcrmconfTransferActivitiesToOutlook)))
                    template.dmcrmconfTransferActivitiesToOutlook = ParentEntity.dmcrmconfTransferActivitiesToOutlook;
                if (!ExcludedFields.Contains(Fields.DoNotScheduleOnNonWorking) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DoNotScheduleOnNonWorking)))
                    template.DoNotScheduleOnNonWorking = ParentEntity.DoNotScheduleOnNonWorking;
                if (!ExcludedFields.Contains(Fields.EmailTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailTemplate)))
                    template.EmailTemplate = ParentEntity.EmailTemplate;
                // EmailTemplateText (column templtext) and EmailTemplate (column emailtempl) are
                // separate strings, and UseEmailTemplate (column istempl) is a third, boolean
                // field; each is selected on its own.
                if (!ExcludedFields.Contains(Fields.EmailTemplateText) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailTemplateText)))
                    template.EmailTemplateText = ParentEntity.EmailTemplateText;
                if (!ExcludedFields.Contains(Fields.ExcludeQuotationValues) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExcludeQuotationValues)))
                    template.ExcludeQuotationValues = ParentEntity.ExcludeQuotationValues;
                if (!ExcludedFields.Contains(Fields.ForceOutcomeOnCompleted) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForceOutcomeOnCompleted)))
                    template.ForceOutcomeOnCompleted = ParentEntity.ForceOutcomeOnCompleted;
                // HdNoOfUnitsMsgDisplayed is a decimal whose Range is -99 to 999. The copy does
                // not revalidate, so a source value of 1000 would arrive in the target as 1000.
                if (!ExcludedFields.Contains(Fields.HdNoOfUnitsMsgDisplayed) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HdNoOfUnitsMsgDisplayed)))
                    template.HdNoOfUnitsMsgDisplayed = ParentEntity.HdNoOfUnitsMsgDisplayed;
                if (!ExcludedFields.Contains(Fields.HdPromptPreMail) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HdPromptPreMail)))
                    template.HdPromptPreMail = ParentEntity.HdPromptPreMail;
                if (!ExcludedFields.Contains(Fields.HdSmsScheduled) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HdSmsScheduled)))
                    template.HdSmsScheduled = ParentEntity.HdSmsScheduled;
                // HdUnitLengthOfTimeDisplay is a string on column hdnotunit; it pairs with the
                // decimal copied a few blocks earlier but is selected separately.
                if (!ExcludedFields.Contains(Fields.HdUnitLengthOfTimeDisplay) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HdUnitLengthOfTimeDisplay)))
                    template.HdUnitLengthOfTimeDisplay = ParentEntity.HdUnitLengthOfTimeDisplay;
                if (!ExcludedFields.Contains(Fields.HelpdeskLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HelpdeskLetterTemplate)))
                    template.HelpdeskLetterTemplate = ParentEntity.HelpdeskLetterTemplate;
                if (!ExcludedFields.Contains(Fields.HighlightPlannedSlaLimit) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HighlightPlannedSlaLimit)))
                    template.HighlightPlannedSlaLimit = ParentEntity.HighlightPlannedSlaLimit;
                // InstallationActivityType (column instactype), SchedulerActivityType (column
                // callactype) and ContractRenewalActivityType (column servactype) are separate
                // activity type strings.
                if (!ExcludedFields.Contains(Fields.InstallationActivityType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InstallationActivityType)))
                    template.InstallationActivityType = ParentEntity.InstallationActivityType;
                if (!ExcludedFields.Contains(Fields.JobCostingLink) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingLink)))
                    template.JobCostingLink = ParentEntity.JobCostingLink;
                if (!ExcludedFields.Contains(Fields.MailStorageFolder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MailStorageFolder)))
                    template.MailStorageFolder = ParentEntity.MailStorageFolder;
                // After a full copy the target holds the same next-reference strings as the
                // source. To keep the target's own values, name NextContractDocumentReference,
                // NextCreditNoteDocumentReference, NextHelpdeskDocumentReference and
                // NextInstallationDocumentReference in ExceptFields.
                if (!ExcludedFields.Contains(Fields.NextContractDocumentReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextContractDocumentReference)))
                    template.NextContractDocumentReference = ParentEntity.NextContractDocumentReference;
                if (!ExcludedFields.Contains(Fields.NextCreditNoteDocumentReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextCreditNoteDocumentReference)))
                    template.NextCreditNoteDocumentReference = ParentEntity.NextCreditNoteDocumentReference;
                if (!ExcludedFields.Contains(Fields.NextHelpdeskDocumentReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextHelpdeskDocumentReference)))
                    template.NextHelpdeskDocumentReference = ParentEntity.NextHelpdeskDocumentReference;
                if (!ExcludedFields.Contains(Fields.NextInstallationDocumentReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextInstallationDocumentReference)))
                    template.NextInstallationDocumentReference = ParentEntity.NextInstallationDocumentReference;
                if (!ExcludedFields.Contains(Fields.NoEmailStorage) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoEmailStorage)))
                    template.NoEmailStorage = ParentEntity.NoEmailStorage;
                // The Notify flags are copied one by one. Copying only the notification settings
                // takes WithFields with each member listed, as there is no group selector.
                if (!ExcludedFields.Contains(Fields.NotifyActivityChanged) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyActivityChanged)))
                    template.NotifyActivityChanged = ParentEntity.NotifyActivityChanged;
                if (!ExcludedFields.Contains(Fields.NotifyActivityCleared) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyActivityCleared)))
                    template.NotifyActivityCleared = ParentEntity.NotifyActivityCleared;
                if (!ExcludedFields.Contains(Fields.NotifyActivityCreated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyActivityCreated)))
                    template.NotifyActivityCreated = ParentEntity.NotifyActivityCreated;
                if (!ExcludedFields.Contains(Fields.NotifyChaseDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyChaseDate)))
                    template.NotifyChaseDate = ParentEntity.NotifyChaseDate;
                if (!ExcludedFields.Contains(Fields.NotifyContactChanges) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyContactChanges)))
                    template.NotifyContactChanges = ParentEntity.NotifyContactChanges;
                if (!ExcludedFields.Contains(Fields.NotifyIfAllocatedChanges) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyIfAllocatedChanges)))
                    template.NotifyIfAllocatedChanges = ParentEntity.NotifyIfAllocatedChanges;
                if (!ExcludedFields.Contains(Fields.NotifyIfOwnerStageChanges) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyIfOwnerStageChanges)))
                    template.NotifyIfOwnerStageChanges = ParentEntity.NotifyIfOwnerStageChanges;
                if (!ExcludedFields.Contains(Fields.NotifyReminderDue) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifyReminderDue)))
                    template.NotifyReminderDue = ParentEntity.NotifyReminderDue;
                if (!ExcludedFields.Contains(Fields.NotifySchForChanges) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotifySchForChanges)))
                    template.NotifySchForChanges = ParentEntity.NotifySchForChanges;
                if (!ExcludedFields.Contains(Fields.OpportunityLetterTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityLetterTemplate)))
                    template.OpportunityLetterTemplate = ParentEntity.OpportunityLetterTemplate;
                // The opportunity value strings are copied as text; no numeric conversion happens
                // here.
                if (!ExcludedFields.Contains(Fields.OpportunityValue1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityValue1)))
                    template.OpportunityValue1 = ParentEntity.OpportunityValue1;
                if (!ExcludedFields.Contains(Fields.OpportunityValue2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityValue2)))
                    template.OpportunityValue2 = ParentEntity.OpportunityValue2;
                if (!ExcludedFields.Contains(Fields.OpportunityValue3) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OpportunityValue3)))
                    template.OpportunityValue3 = ParentEntity.OpportunityValue3;
                if (!ExcludedFields.Contains(Fields.OrderSchedulerByFirstName) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderSchedulerByFirstName)))
                    template.OrderSchedulerByFirstName = ParentEntity.OrderSchedulerByFirstName;
                if (!ExcludedFields.Contains(Fields.OutlookContactFolder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OutlookContactFolder)))
                    template.OutlookContactFolder = ParentEntity.OutlookContactFolder;
                // PafIdStrring uses the same spelling here as in the property and the enum member.
                if (!ExcludedFields.Contains(Fields.PafIdStrring) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PafIdStrring)))
                    template.PafIdStrring = ParentEntity.PafIdStrring;
                // PlannedCallColour is the property on column s3colour; its Display label reads
                // Travelling Call Colour, so match by property name rather than by label.
                if (!ExcludedFields.Contains(Fields.PlannedCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedCallColour)))
                    template.PlannedCallColour = ParentEntity.PlannedCallColour;
                if (!ExcludedFields.Contains(Fields.PreventContractAddressWarn) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreventContractAddressWarn)))
                    template.PreventContractAddressWarn = ParentEntity.PreventContractAddressWarn;
                if (!ExcludedFields.Contains(Fields.PreventScheduleAccountStop) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreventScheduleAccountStop)))
                    template.PreventScheduleAccountStop = ParentEntity.PreventScheduleAccountStop;
                if (!ExcludedFields.Contains(Fields.PreventScheduleCallHeld) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreventScheduleCallHeld)))
                    template.PreventScheduleCallHeld = ParentEntity.PreventScheduleCallHeld;
                if (!ExcludedFields.Contains(Fields.ProcessInternalContacts) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessInternalContacts)))
                    template.ProcessInternalContacts = ParentEntity.ProcessInternalContacts;
                if (!ExcludedFields.Contains(Fields.QuotationStorageFolder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuotationStorageFolder)))
                    template.QuotationStorageFolder = ParentEntity.QuotationStorageFolder;
                // RaisedCallColour is the property on column s1colour; its Display label reads
                // Allocated Call Colour.
                if (!ExcludedFields.Contains(Fields.RaisedCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedCallColour)))
                    template.RaisedCallColour = ParentEntity.RaisedCallColour;
                if (!ExcludedFields.Contains(Fields.RecordScheduleOnCallHist) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordScheduleOnCallHist)))
                    template.RecordScheduleOnCallHist = ParentEntity.RecordScheduleOnCallHist;
                // RecordStatus is the only record-keeping column in Fields, so a full copy carries
                // the source's status. A source marked deleted (2) yields a deleted target unless
                // this field is excluded. RecordId and the two record dates have no Fields member
                // and are never copied.
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReverseContactPermissions) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseContactPermissions)))
                    template.ReverseContactPermissions = ParentEntity.ReverseContactPermissions;
                // SchedulerActivityType carries the Display label Call-out Activity Type, column
                // callactype.
                if (!ExcludedFields.Contains(Fields.SchedulerActivityType) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SchedulerActivityType)))
                    template.SchedulerActivityType = ParentEntity.SchedulerActivityType;
                if (!ExcludedFields.Contains(Fields.SendNotificationOnCallLog) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationOnCallLog)))
                    template.SendNotificationOnCallLog = ParentEntity.SendNotificationOnCallLog;
                if (!ExcludedFields.Contains(Fields.SendNotificationOnNoteAdd) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationOnNoteAdd)))
                    template.SendNotificationOnNoteAdd = ParentEntity.SendNotificationOnNoteAdd;
                if (!ExcludedFields.Contains(Fields.SendNotificationOnPriority) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationOnPriority)))
                    template.SendNotificationOnPriority = ParentEntity.SendNotificationOnPriority;
                if (!ExcludedFields.Contains(Fields.SendNotificationOnStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationOnStatus)))
                    template.SendNotificationOnStatus = ParentEntity.SendNotificationOnStatus;
                // The SendNotificationsTo flags (columns hdsnota, acsnotic, acsnotsf) and the
                // SendNotificationOn flags are all independent booleans.
                if (!ExcludedFields.Contains(Fields.SendNotificationsToAllocate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationsToAllocate)))
                    template.SendNotificationsToAllocate = ParentEntity.SendNotificationsToAllocate;
                if (!ExcludedFields.Contains(Fields.SendNotificationsToIntCont) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationsToIntCont)))
                    template.SendNotificationsToIntCont = ParentEntity.SendNotificationsToIntCont;
                if (!ExcludedFields.Contains(Fields.SendNotificationsToSchFor) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendNotificationsToSchFor)))
                    template.SendNotificationsToSchFor = ParentEntity.SendNotificationsToSchFor;
                if (!ExcludedFields.Contains(Fields.SeparateDeliveryAccounts) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SeparateDeliveryAccounts)))
                    template.SeparateDeliveryAccounts = ParentEntity.SeparateDeliveryAccounts;
                if (!ExcludedFields.Contains(Fields.SetOpportunityOwnerToUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SetOpportunityOwnerToUser)))
                    template.SetOpportunityOwnerToUser = ParentEntity.SetOpportunityOwnerToUser;
                // The SMS strings are copied along with the rest, SmsPassword included.
                // ExceptFields(Fields.SmsPassword, Fields.TtwPassword) keeps both stored passwords
                // out of a copy.
                if (!ExcludedFields.Contains(Fields.SmsAccountId) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmsAccountId)))
                    template.SmsAccountId = ParentEntity.SmsAccountId;
                if (!ExcludedFields.Contains(Fields.SmsEmail) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmsEmail)))
                    template.SmsEmail = ParentEntity.SmsEmail;
                if (!ExcludedFields.Contains(Fields.SmsFrom) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmsFrom)))
                    template.SmsFrom = ParentEntity.SmsFrom;
                if (!ExcludedFields.Contains(Fields.SmsPassword) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmsPassword)))
                    template.SmsPassword = ParentEntity.SmsPassword;
                if (!ExcludedFields.Contains(Fields.SmsPrefix) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmsPrefix)))
                    template.SmsPrefix = ParentEntity.SmsPrefix;
                // SoNoOfUnitsMsgDisplayed shares the -99 to 999 Range of the Hd and Ac unit
                // counts, and it is not checked here either.
                if (!ExcludedFields.Contains(Fields.SoNoOfUnitsMsgDisplayed) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoNoOfUnitsMsgDisplayed)))
                    template.SoNoOfUnitsMsgDisplayed = ParentEntity.SoNoOfUnitsMsgDisplayed;
                if (!ExcludedFields.Contains(Fields.SuppressContactAddressWarn) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppressContactAddressWarn)))
                    template.SuppressContactAddressWarn = ParentEntity.SuppressContactAddressWarn;
                if (!ExcludedFields.Contains(Fields.SynchroniseDeliveryAccounts) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SynchroniseDeliveryAccounts)))
                    template.SynchroniseDeliveryAccounts = ParentEntity.SynchroniseDeliveryAccounts;
                // TransferContactsToOutlook sits here in alphabetical order, far from its Outlook
                // neighbours among the dmcrmconf members.
                if (!ExcludedFields.Contains(Fields.TransferContactsToOutlook) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferContactsToOutlook)))
                    template.TransferContactsToOutlook = ParentEntity.TransferContactsToOutlook;
                if (!ExcludedFields.Contains(Fields.TravellingCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TravellingCallColour)))
                    template.TravellingCallColour = ParentEntity.TravellingCallColour;
                // The four Ttw strings are copied together only if none is excluded; each has its
                // own check.
                if (!ExcludedFields.Contains(Fields.TtwAccount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TtwAccount)))
                    template.TtwAccount = ParentEntity.TtwAccount;
                if (!ExcludedFields.Contains(Fields.TtwDefaultMap) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TtwDefaultMap)))
                    template.TtwDefaultMap = ParentEntity.TtwDefaultMap;
                if (!ExcludedFields.Contains(Fields.TtwPassword) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TtwPassword)))
                    template.TtwPassword = ParentEntity.TtwPassword;
                if (!ExcludedFields.Contains(Fields.TtwUser) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TtwUser)))
                    template.TtwUser = ParentEntity.TtwUser;
                if (!ExcludedFields.Contains(Fields.UseEmailTemplate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseEmailTemplate)))
                    template.UseEmailTemplate = ParentEntity.UseEmailTemplate;
                if (!ExcludedFields.Contains(Fields.UseWorkingPatterns) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseWorkingPatterns)))
                    template.UseWorkingPatterns = ParentEntity.UseWorkingPatterns;
                // WeekendColour (column wecolour) and BankHolidayColour (column holcolour) share
                // the colour Range but are selected separately.
                if (!ExcludedFields.Contains(Fields.WeekendColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeekendColour)))
                    template.WeekendColour = ParentEntity.WeekendColour;
                if (!ExcludedFields.Contains(Fields.WorkingCallColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingCallColour)))
                    template.WorkingCallColour = ParentEntity.WorkingCallColour;
                // WorkingPatternDisplayColour is a decimal on column wkpatcol. The working pattern
                // flags UseWorkingPatterns and DoNotScheduleOnNonWorking are separate members.
                if (!ExcludedFields.Contains(Fields.WorkingPatternDisplayColour) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkingPatternDisplayColour)))
                    template.WorkingPatternDisplayColour = ParentEntity.WorkingPatternDisplayColour;
                if (!ExcludedFields.Contains(Fields.WorksheetDetail) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDetail)))
                    template.WorksheetDetail = ParentEntity.WorksheetDetail;
                if (!ExcludedFields.Contains(Fields.WorksheetDocumentComment1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDocumentComment1)))
                    template.WorksheetDocumentComment1 = ParentEntity.WorksheetDocumentComment1;
                if (!ExcludedFields.Contains(Fields.WorksheetDocumentComment2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDocumentComment2)))
                    template.WorksheetDocumentComment2 = ParentEntity.WorksheetDocumentComment2;
                if (!ExcludedFields.Contains(Fields.WorksheetDocumentCustReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDocumentCustReference)))
                    template.WorksheetDocumentCustReference = ParentEntity.WorksheetDocumentCustReference;
                if (!ExcludedFields.Contains(Fields.WorksheetDocumentExtraDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDocumentExtraDate)))
                    template.WorksheetDocumentExtraDate = ParentEntity.WorksheetDocumentExtraDate;
                if (!ExcludedFields.Contains(Fields.WorksheetDocumentExtraReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetDocumentExtraReference)))
                    template.WorksheetDocumentExtraReference = ParentEntity.WorksheetDocumentExtraReference;
                // Last check. The method returns nothing and changes the target in place; saving
                // the target is left to the caller.
                if (!ExcludedFields.Contains(Fields.WorksheetExtendedDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksheetExtendedDescription)))
                    template.WorksheetExtendedDescription = ParentEntity.WorksheetExtendedDescription;
            }

            /// <summary>
            /// Copy the requested fields to new record
            /// </summary>
            /// <returns>New record</returns>
            public CRMOption AsCRMOption()
            {
                // The new record is built in one of two ways, depending on whether the source
                // record carries a parent context.
                CRMOption newCRMOption;
                // With a context, the record comes from the context's GetNewCRMOption with the
                // arguments false and true. The cast requires ParentContext to be a
                // CompanyDatabase; any other type makes it throw InvalidCastException.
                if (ParentEntity.ParentContext != null)
                    newCRMOption = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMOption(false, true);
                else
                    newCRMOption = new CRMOption();
                // The same include and exclude lists apply. With none set, every Fields member
                // overwrites what the new record started with, RecordStatus included.
                Into(newCRMOption);
                // Without a context the parameterless constructor assigns nothing, so apart from
                // copied fields the record holds only what the base class gives it. It gets no
                // ParentContext, and the two record dates are never copied.
                return newCRMOption;
            }
        }
        #endregion

        #region Field Attribute Mappings
        /// <summary>
        /// SmsAccountId
        /// </summary>
        [Column("smsaccid")]
        [Display(Name = "SMS Account ID")]
        public virtual string SmsAccountId { get; set; }

        /// <summary>
        /// Each column appears twice: as the mapped property and as an alias named after the raw
        /// column. NotMapped keeps the alias out of the table mapping, and Obsolete with true turns
        /// any use into a compiler error, so code must use SmsAccountId instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmsAccountId' instead.", true)]
        public virtual string _smsaccid { get; set; }


        /// <summary>
        /// SmsPassword
        /// </summary>
        [Column("smsaccpass")]
        [Display(Name = "SMS Password")]
        public virtual string SmsPassword { get; set; }

        /// <summary>
        /// Blocked alias for column smsaccpass. SmsPassword is a plain string column, blanked by
        /// SetDefaultValues and copied by Into unless excluded.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmsPassword' instead.", true)]
        public virtual string _smsaccpass { get; set; }


        /// <summary>
        /// SmsEmail
        /// </summary>
        [Column("smsemail")]
        [Display(Name = "SMS Email")]
        public virtual string SmsEmail { get; set; }

        /// <summary>
        /// Blocked alias for smsemail; SmsEmail starts empty on defaulted records.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmsEmail' instead.", true)]
        public virtual string _smsemail { get; set; }


        /// <summary>
        /// SmsPrefix
        /// </summary>
        [Column("smsprefixi")]
        [Display(Name = "SMS Prefix")]
        public virtual string SmsPrefix { get; set; }

        /// <summary>
        /// Blocked alias for smsprefixi. SmsPrefix and HdPromptPreMail sit on neighbouring columns
        /// with similar names, so check the column before editing either.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmsPrefix' instead.", true)]
        public virtual string _smsprefixi { get; set; }


        /// <summary>
        /// HdPromptPreMail
        /// </summary>
        [Column("smsprefixe")]
        [Display(Name = "HD prompt pre mail")]
        public virtual string HdPromptPreMail { get; set; }

        /// <summary>
        /// Blocked alias for smsprefixe. The column is named like an SMS prefix, yet its property
        /// is HdPromptPreMail; go by the property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HdPromptPreMail' instead.", true)]
        public virtual string _smsprefixe { get; set; }


        /// <summary>
        /// TransferContactsToOutlook
        /// </summary>
        [Column("transcont")]
        [Display(Name = "transcont")]
        public virtual bool TransferContactsToOutlook { get; set; }

        /// <summary>
        /// Blocked alias for transcont. TransferContactsToOutlook is a bool and keeps false until
        /// set.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransferContactsToOutlook' instead.", true)]
        public virtual bool _transcont { get; set; }


        /// <summary>
        /// HdSmsScheduled
        /// </summary>
        [Column("smssch")]
        [Display(Name = "HD sms scheduled")]
        public virtual bool HdSmsScheduled { get; set; }

        /// <summary>
        /// Blocked alias for smssch; HdSmsScheduled is a flag, not a date or time.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HdSmsScheduled' instead.", true)]
        public virtual bool _smssch { get; set; }


        /// <summary>
        /// dmcrmconfTransferActivitiesToOutlook
        /// </summary>
        [Column("transact")]
        [Display(Name = "transact")]
        public virtual bool dmcrmconfTransferActivitiesToOutlook { get; set; }

        /// <summary>
        /// Blocked alias for transact, the activity transfer flag, separate from transcont.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfTransferActivitiesToOutlook' instead.", true)]
        public virtual bool _transact { get; set; }


        /// <summary>
        /// PafIdStrring
        /// </summary>
        [Column("pafaccess")]
        [Display(Name = "PAF ID Strring")]
        public virtual string PafIdStrring { get; set; }

        /// <summary>
        /// Blocked alias for pafaccess, whose property PafIdStrring is a string blanked on
        /// defaulted records.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PafIdStrring' instead.", true)]
        public virtual string _pafaccess { get; set; }


        /// <summary>
        /// TtwAccount
        /// </summary>
        [Column("ttwacc")]
        [Display(Name = "TTW Account")]
        public virtual string TtwAccount { get; set; }

        /// <summary>
        /// Blocked alias for ttwacc; TtwAccount, TtwUser, TtwPassword and TtwDefaultMap are four
        /// separate strings.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TtwAccount' instead.", true)]
        public virtual string _ttwacc { get; set; }


        /// <summary>
        /// TtwUser
        /// </summary>
        [Column("ttwuser")]
        [Display(Name = "TTW User")]
        public virtual string TtwUser { get; set; }

        /// <summary>
        /// Blocked alias for ttwuser.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TtwUser' instead.", true)]
        public virtual string _ttwuser { get; set; }


        /// <summary>
        /// TtwPassword
        /// </summary>
        [Column("ttwpass")]
        [Display(Name = "TTW Password")]
        public virtual string TtwPassword { get; set; }

        /// <summary>
        /// Blocked alias for ttwpass; TtwPassword is copied by Into unless excluded, like
        /// SmsPassword.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TtwPassword' instead.", true)]
        public virtual string _ttwpass { get; set; }


        /// <summary>
        /// TtwDefaultMap
        /// </summary>
        [Column("ttwmap")]
        [Display(Name = "TTW Default Map")]
        public virtual string TtwDefaultMap { get; set; }

        /// <summary>
        /// Blocked alias for ttwmap, a string that starts empty.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TtwDefaultMap' instead.", true)]
        public virtual string _ttwmap { get; set; }


        /// <summary>
        /// SmsFrom
        /// </summary>
        [Column("smsfrom")]
        [Display(Name = "SMS From")]
        public virtual string SmsFrom { get; set; }

        /// <summary>
        /// Blocked alias for smsfrom; SmsFrom is the fifth SMS string with its own Fields member.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmsFrom' instead.", true)]
        public virtual string _smsfrom { get; set; }


        /// <summary>
        /// CheckForActivityClash
        /// </summary>
        [Column("checkclash")]
        [Display(Name = "Check For Activity Clash")]
        public virtual bool CheckForActivityClash { get; set; }

        /// <summary>
        /// Blocked alias for checkclash; CheckForActivityClash is a bool with no default set here,
        /// so it starts false.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CheckForActivityClash' instead.", true)]
        public virtual bool _checkclash { get; set; }


        /// <summary>
        /// DefaultLetterTemplate
        /// </summary>
        [Column("letttempl")]
        [Display(Name = "Default Letter Template")]
        public virtual string DefaultLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for letttempl. DefaultLetterTemplate differs from DefaultTemplate
        /// (deftempl) and from the per-area letter templates.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultLetterTemplate' instead.", true)]
        public virtual string _letttempl { get; set; }


        /// <summary>
        /// DefaultTemplate
        /// </summary>
        [Column("deftempl")]
        [Display(Name = "Default Template")]
        public virtual string DefaultTemplate { get; set; }

        /// <summary>
        /// Blocked alias for deftempl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultTemplate' instead.", true)]
        public virtual string _deftempl { get; set; }


        /// <summary>
        /// DefaultMailmerge
        /// </summary>
        [Column("defmailm")]
        [Display(Name = "Default Mailmerge")]
        public virtual string DefaultMailmerge { get; set; }

        /// <summary>
        /// Blocked alias for defmailm; DefaultMailmerge starts as an empty string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultMailmerge' instead.", true)]
        public virtual string _defmailm { get; set; }


        /// <summary>
        /// DefaultSpreadsheet
        /// </summary>
        [Column("defspread")]
        [Display(Name = "Default Spreadsheet")]
        public virtual string DefaultSpreadsheet { get; set; }

        /// <summary>
        /// Blocked alias for defspread.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultSpreadsheet' instead.", true)]
        public virtual string _defspread { get; set; }


        /// <summary>
        /// AutoAccountCodes
        /// </summary>
        [Column("autoaccnt")]
        [Display(Name = "Auto Account Codes")]
        public virtual bool AutoAccountCodes { get; set; }

        /// <summary>
        /// Blocked alias for autoaccnt; AutoAccountCodes is a flag that defaults to false.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AutoAccountCodes' instead.", true)]
        public virtual bool _autoaccnt { get; set; }


        /// <summary>
        /// DefaultViewsToCurrentUser
        /// </summary>
        [Column("dcurruser")]
        [Display(Name = "Default Views To Current User")]
        public virtual bool DefaultViewsToCurrentUser { get; set; }

        /// <summary>
        /// Blocked alias for dcurruser.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultViewsToCurrentUser' instead.", true)]
        public virtual bool _dcurruser { get; set; }


        /// <summary>
        /// dmcrmconfDefaultDateDisplay
        /// </summary>
        [Column("datedisp")]
        [Display(Name = "Default Date Display")]
        public virtual string dmcrmconfDefaultDateDisplay { get; set; }

        /// <summary>
        /// Blocked alias for datedisp. The property keeps its dmcrmconf prefix while its Display
        /// label is Default Date Display.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfDefaultDateDisplay' instead.", true)]
        public virtual string _datedisp { get; set; }


        /// <summary>
        /// MailStorageFolder
        /// </summary>
        [Column("mailfolder")]
        [Display(Name = "Mail Storage Folder")]
        public virtual string MailStorageFolder { get; set; }

        /// <summary>
        /// Blocked alias for mailfolder; MailStorageFolder is a path-like string stored as plain
        /// text.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MailStorageFolder' instead.", true)]
        public virtual string _mailfolder { get; set; }


        /// <summary>
        /// dmcrmconfOutlookStoreId
        /// </summary>
        [Column("ctstoreid")]
        [Display(Name = "ctstoreid")]
        public virtual string dmcrmconfOutlookStoreId { get; set; }

        /// <summary>
        /// Blocked alias for ctstoreid; the Display label is the raw column name.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfOutlookStoreId' instead.", true)]
        public virtual string _ctstoreid { get; set; }


        /// <summary>
        /// dmcrmconfOutlookEntryId
        /// </summary>
        [Column("ctentryid")]
        [Display(Name = "ctentryid")]
        public virtual string dmcrmconfOutlookEntryId { get; set; }

        /// <summary>
        /// Blocked alias for ctentryid, paired with ctstoreid above.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfOutlookEntryId' instead.", true)]
        public virtual string _ctentryid { get; set; }


        /// <summary>
        /// OutlookContactFolder
        /// </summary>
        [Column("ctfolder")]
        [Display(Name = "Outlook Contact Folder")]
        public virtual string OutlookContactFolder { get; set; }

        /// <summary>
        /// Blocked alias for ctfolder; OutlookContactFolder starts as an empty string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OutlookContactFolder' instead.", true)]
        public virtual string _ctfolder { get; set; }


        /// <summary>
        /// EmailTemplateText
        /// </summary>
        [Column("templtext")]
        [Display(Name = "Email Template Text")]
        public virtual string EmailTemplateText { get; set; }

        /// <summary>
        /// Blocked alias for templtext, the text column behind EmailTemplateText.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailTemplateText' instead.", true)]
        public virtual string _templtext { get; set; }


        /// <summary>
        /// UseEmailTemplate
        /// </summary>
        [Column("istempl")]
        [Display(Name = "Use Email Template")]
        public virtual bool UseEmailTemplate { get; set; }

        /// <summary>
        /// Blocked alias for istempl; UseEmailTemplate is the bool that sits beside the template
        /// strings.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseEmailTemplate' instead.", true)]
        public virtual bool _istempl { get; set; }


        /// <summary>
        /// CoveringLetterTemplate
        /// </summary>
        [Column("templfile")]
        [Display(Name = "templfile")]
        public virtual string CoveringLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for templfile; CoveringLetterTemplate shows the raw column name as its
        /// label.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CoveringLetterTemplate' instead.", true)]
        public virtual string _templfile { get; set; }


        /// <summary>
        /// DefaultCoveringLetterFolder
        /// </summary>
        [Column("defcovlett")]
        [Display(Name = "Default Covering Letter Folder")]
        public virtual string DefaultCoveringLetterFolder { get; set; }

        /// <summary>
        /// Blocked alias for defcovlett.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultCoveringLetterFolder' instead.", true)]
        public virtual string _defcovlett { get; set; }


        /// <summary>
        /// DefaultTechnicalSpecFolder
        /// </summary>
        [Column("deftecspec")]
        [Display(Name = "Default Technical Spec. Folder")]
        public virtual string DefaultTechnicalSpecFolder { get; set; }

        /// <summary>
        /// Blocked alias for deftecspec.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultTechnicalSpecFolder' instead.", true)]
        public virtual string _deftecspec { get; set; }


        /// <summary>
        /// QuotationStorageFolder
        /// </summary>
        [Column("quotefolder")]
        [Display(Name = "Quotation Storage Folder")]
        public virtual string QuotationStorageFolder { get; set; }

        /// <summary>
        /// Blocked alias for quotefolder.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuotationStorageFolder' instead.", true)]
        public virtual string _quotefolder { get; set; }


        /// <summary>
        /// ContactLetterTemplate
        /// </summary>
        [Column("conttempl")]
        [Display(Name = "Contact Letter Template")]
        public virtual string ContactLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for conttempl; the contact, helpdesk, opportunity and contract letter
        /// templates are four separate columns.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContactLetterTemplate' instead.", true)]
        public virtual string _conttempl { get; set; }


        /// <summary>
        /// HelpdeskLetterTemplate
        /// </summary>
        [Column("helptempl")]
        [Display(Name = "Helpdesk Letter Template")]
        public virtual string HelpdeskLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for helptempl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HelpdeskLetterTemplate' instead.", true)]
        public virtual string _helptempl { get; set; }


        /// <summary>
        /// OpportunityLetterTemplate
        /// </summary>
        [Column("opptempl")]
        [Display(Name = "Opportunity Letter Template")]
        public virtual string OpportunityLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for opptempl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OpportunityLetterTemplate' instead.", true)]
        public virtual string _opptempl { get; set; }


        /// <summary>
        /// ContractLetterTemplate
        /// </summary>
        [Column("contrtempl")]
        [Display(Name = "Contract Letter Template")]
        public virtual string ContractLetterTemplate { get; set; }

        /// <summary>
        /// Blocked alias for contrtempl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractLetterTemplate' instead.", true)]
        public virtual string _contrtempl { get; set; }


        /// <summary>
        /// RaisedCallColour
        /// </summary>
        [Column("s1colour")]
        [Display(Name = "Allocated Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RaisedCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s1colour. RaisedCallColour is validated to the range -9999999 to
        /// 99999999, so 99999999 passes and 100000000 fails. Only DataAnnotations validation
        /// enforces this; the setter stores any decimal.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RaisedCallColour' instead.", true)]
        public virtual decimal _s1colour { get; set; }


        /// <summary>
        /// AllocatedCallColour
        /// </summary>
        [Column("s2colour")]
        [Display(Name = "Planned Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AllocatedCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s2colour. AllocatedCallColour carries the label Planned Call Colour;
        /// among s1 to s6, labels and property names differ, so match by column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AllocatedCallColour' instead.", true)]
        public virtual decimal _s2colour { get; set; }


        /// <summary>
        /// PlannedCallColour
        /// </summary>
        [Column("s3colour")]
        [Display(Name = "Travelling Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PlannedCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s3colour, property PlannedCallColour, under the same colour Range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PlannedCallColour' instead.", true)]
        public virtual decimal _s3colour { get; set; }


        /// <summary>
        /// TravellingCallColour
        /// </summary>
        [Column("s4colour")]
        [Display(Name = "Working Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TravellingCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s4colour, property TravellingCallColour, labelled Working Call Colour.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TravellingCallColour' instead.", true)]
        public virtual decimal _s4colour { get; set; }


        /// <summary>
        /// WorkingCallColour
        /// </summary>
        [Column("s5colour")]
        [Display(Name = "Completed Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorkingCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s5colour, property WorkingCallColour, labelled Completed Call Colour.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorkingCallColour' instead.", true)]
        public virtual decimal _s5colour { get; set; }


        /// <summary>
        /// CompletedSlaCallColour
        /// </summary>
        [Column("s6colour")]
        [Display(Name = "Broken SLA Call Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CompletedSlaCallColour { get; set; }

        /// <summary>
        /// Blocked alias for s6colour, the last of the six call colours sharing the -9999999 to
        /// 99999999 Range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CompletedSlaCallColour' instead.", true)]
        public virtual decimal _s6colour { get; set; }


        /// <summary>
        /// SchedulerActivityType
        /// </summary>
        [Column("callactype")]
        [Display(Name = "Call-out Activity Type")]
        public virtual string SchedulerActivityType { get; set; }

        /// <summary>
        /// Blocked alias for callactype, the column behind SchedulerActivityType.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SchedulerActivityType' instead.", true)]
        public virtual string _callactype { get; set; }


        /// <summary>
        /// ContractRenewalActivityType
        /// </summary>
        [Column("servactype")]
        [Display(Name = "Contract Renewal Activity Type")]
        public virtual string ContractRenewalActivityType { get; set; }

        /// <summary>
        /// Blocked alias for servactype, the column behind ContractRenewalActivityType.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractRenewalActivityType' instead.", true)]
        public virtual string _servactype { get; set; }


        /// <summary>
        /// DefaultHelpdeskOwner
        /// </summary>
        [Column("defhdowner")]
        [Display(Name = "Default Helpdesk Owner")]
        public virtual int DefaultHelpdeskOwner { get; set; }

        /// <summary>
        /// Blocked alias for defhdowner. DefaultHelpdeskOwner is an int, the only one in the
        /// record, and starts at zero.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultHelpdeskOwner' instead.", true)]
        public virtual int _defhdowner { get; set; }


        /// <summary>
        /// EmailTemplate
        /// </summary>
        [Column("emailtempl")]
        [Display(Name = "Email Template")]
        public virtual string EmailTemplate { get; set; }

        /// <summary>
        /// Blocked alias for emailtempl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailTemplate' instead.", true)]
        public virtual string _emailtempl { get; set; }


        /// <summary>
        /// SetOpportunityOwnerToUser
        /// </summary>
        [Column("opptouser")]
        [Display(Name = "Set Opportunity Owner To User")]
        public virtual bool SetOpportunityOwnerToUser { get; set; }

        /// <summary>
        /// Blocked alias for opptouser.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SetOpportunityOwnerToUser' instead.", true)]
        public virtual bool _opptouser { get; set; }


        /// <summary>
        /// OpportunityValue1
        /// </summary>
        [Column("oppvalue1")]
        [Display(Name = "Opportunity Value 1")]
        public virtual string OpportunityValue1 { get; set; }

        /// <summary>
        /// Blocked alias for oppvalue1; the three opportunity value columns are strings.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OpportunityValue1' instead.", true)]
        public virtual string _oppvalue1 { get; set; }


        /// <summary>
        /// OpportunityValue2
        /// </summary>
        [Column("oppvalue2")]
        [Display(Name = "Opportunity Value 2")]
        public virtual string OpportunityValue2 { get; set; }

        /// <summary>
        /// Blocked alias for oppvalue2.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OpportunityValue2' instead.", true)]
        public virtual string _oppvalue2 { get; set; }


        /// <summary>
        /// OpportunityValue3
        /// </summary>
        [Column("oppvalue3")]
        [Display(Name = "Opportunity Value 3")]
        public virtual string OpportunityValue3 { get; set; }

        /// <summary>
        /// Blocked alias for oppvalue3.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OpportunityValue3' instead.", true)]
        public virtual string _oppvalue3 { get; set; }


        /// <summary>
        /// ExcludeQuotationValues
        /// </summary>
        [Column("exquoteval")]
        [Display(Name = "Exclude Quotation Values")]
        public virtual bool ExcludeQuotationValues { get; set; }

        /// <summary>
        /// Blocked alias for exquoteval.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExcludeQuotationValues' instead.", true)]
        public virtual bool _exquoteval { get; set; }


        /// <summary>
        /// CanOverrideAccountStopFlag
        /// </summary>
        [Column("stopovr")]
        [Display(Name = "stopovr")]
        public virtual bool CanOverrideAccountStopFlag { get; set; }

        /// <summary>
        /// Blocked alias for stopovr; this flag and the next few show raw column names as their
        /// Display labels.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CanOverrideAccountStopFlag' instead.", true)]
        public virtual bool _stopovr { get; set; }


        /// <summary>
        /// PreventScheduleAccountStop
        /// </summary>
        [Column("accountstop")]
        [Display(Name = "accountstop")]
        public virtual bool PreventScheduleAccountStop { get; set; }

        /// <summary>
        /// Blocked alias for accountstop.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreventScheduleAccountStop' instead.", true)]
        public virtual bool _accountstop { get; set; }


        /// <summary>
        /// SuppressContactAddressWarn
        /// </summary>
        [Column("noadrwarn")]
        [Display(Name = "noadrwarn")]
        public virtual bool SuppressContactAddressWarn { get; set; }

        /// <summary>
        /// Blocked alias for noadrwarn, behind SuppressContactAddressWarn.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SuppressContactAddressWarn' instead.", true)]
        public virtual bool _noadrwarn { get; set; }


        /// <summary>
        /// ForceOutcomeOnCompleted
        /// </summary>
        [Column("forceoutcome")]
        [Display(Name = "forceoutcome")]
        public virtual bool ForceOutcomeOnCompleted { get; set; }

        /// <summary>
        /// Blocked alias for forceoutcome.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForceOutcomeOnCompleted' instead.", true)]
        public virtual bool _forceoutcome { get; set; }


        /// <summary>
        /// PreventScheduleCallHeld
        /// </summary>
        [Column("holdstop")]
        [Display(Name = "holdstop")]
        public virtual bool PreventScheduleCallHeld { get; set; }

        /// <summary>
        /// Blocked alias for holdstop, behind PreventScheduleCallHeld.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreventScheduleCallHeld' instead.", true)]
        public virtual bool _holdstop { get; set; }


        /// <summary>
        /// PreventContractAddressWarn
        /// </summary>
        [Column("nocontrwarn")]
        [Display(Name = "nocontrwarn")]
        public virtual bool PreventContractAddressWarn { get; set; }

        /// <summary>
        /// Blocked alias for nocontrwarn, behind PreventContractAddressWarn.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreventContractAddressWarn' instead.", true)]
        public virtual bool _nocontrwarn { get; set; }


        /// <summary>
        /// CheckText2
        /// </summary>
        [Column("chtxt2")]
        [Display(Name = "chtxt2")]
        public virtual string CheckText2 { get; set; }

        /// <summary>
        /// Blocked alias for chtxt2; the check text columns run from 2 to 5 only.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CheckText2' instead.", true)]
        public virtual string _chtxt2 { get; set; }


        /// <summary>
        /// CheckText3
        /// </summary>
        [Column("chtxt3")]
        [Display(Name = "chtxt3")]
        public virtual string CheckText3 { get; set; }

        /// <summary>
        /// Blocked alias for chtxt3.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CheckText3' instead.", true)]
        public virtual string _chtxt3 { get; set; }


        /// <summary>
        /// CheckText4
        /// </summary>
        [Column("chtxt4")]
        [Display(Name = "chtxt4")]
        public virtual string CheckText4 { get; set; }

        /// <summary>
        /// Blocked alias for chtxt4.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CheckText4' instead.", true)]
        public virtual string _chtxt4 { get; set; }


        /// <summary>
        /// CheckText5
        /// </summary>
        [Column("chtxt5")]
        [Display(Name = "chtxt5")]
        public virtual string CheckText5 { get; set; }

        /// <summary>
        /// Blocked alias for chtxt5.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CheckText5' instead.", true)]
        public virtual string _chtxt5 { get; set; }


        /// <summary>
        /// JobCostingLink
        /// </summary>
        [Column("lcostingon")]
        [Display(Name = "Job Costing Link")]
        public virtual bool JobCostingLink { get; set; }

        /// <summary>
        /// Blocked alias for lcostingon; JobCostingLink is a bool.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JobCostingLink' instead.", true)]
        public virtual bool _lcostingon { get; set; }


        /// <summary>
        /// DefaultReturnWarehouse
        /// </summary>
        [Column("returnwh")]
        [Display(Name = "Default Return Warehouse")]
        public virtual string DefaultReturnWarehouse { get; set; }

        /// <summary>
        /// Blocked alias for returnwh; DefaultReturnWarehouse is a string code that starts empty.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultReturnWarehouse' instead.", true)]
        public virtual string _returnwh { get; set; }


        /// <summary>
        /// BankHolidayColour
        /// </summary>
        [Column("holcolour")]
        [Display(Name = "Bank Holiday Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BankHolidayColour { get; set; }

        /// <summary>
        /// Blocked alias for holcolour; BankHolidayColour uses the same decimal Range as the call
        /// colours.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankHolidayColour' instead.", true)]
        public virtual decimal _holcolour { get; set; }


        /// <summary>
        /// WeekendColour
        /// </summary>
        [Column("wecolour")]
        [Display(Name = "Weekend Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WeekendColour { get; set; }

        /// <summary>
        /// Blocked alias for wecolour.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WeekendColour' instead.", true)]
        public virtual decimal _wecolour { get; set; }


        /// <summary>
        /// InstallationActivityType
        /// </summary>
        [Column("instactype")]
        [Display(Name = "Installation Activity Type")]
        public virtual string InstallationActivityType { get; set; }

        /// <summary>
        /// Blocked alias for instactype.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InstallationActivityType' instead.", true)]
        public virtual string _instactype { get; set; }


        /// <summary>
        /// AnalyseHelpdeskBillingFlag
        /// </summary>
        [Column("lanalhelp")]
        [Display(Name = "Analyse Helpdesk Billing Flag")]
        public virtual bool AnalyseHelpdeskBillingFlag { get; set; }

        /// <summary>
        /// Blocked alias for lanalhelp.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalyseHelpdeskBillingFlag' instead.", true)]
        public virtual bool _lanalhelp { get; set; }


        /// <summary>
        /// AnalyseContractBillingFlag
        /// </summary>
        [Column("lanalcont")]
        [Display(Name = "Analyse Contract Billing Flag")]
        public virtual bool AnalyseContractBillingFlag { get; set; }

        /// <summary>
        /// Blocked alias for lanalcont.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalyseContractBillingFlag' instead.", true)]
        public virtual bool _lanalcont { get; set; }


        /// <summary>
        /// AnalyseInstalllBillingFlag
        /// </summary>
        [Column("lanalinst")]
        [Display(Name = "Analyse Installl Billing Flag")]
        public virtual bool AnalyseInstalllBillingFlag { get; set; }

        /// <summary>
        /// Blocked alias for lanalinst.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalyseInstalllBillingFlag' instead.", true)]
        public virtual bool _lanalinst { get; set; }


        /// <summary>
        /// NextHelpdeskDocumentReference
        /// </summary>
        [Column("nextdoch")]
        [Display(Name = "Next Helpdesk Document Ref.")]
        public virtual string NextHelpdeskDocumentReference { get; set; }

        /// <summary>
        /// Blocked alias for nextdoch; the next helpdesk reference is a string, not a counter.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextHelpdeskDocumentReference' instead.", true)]
        public virtual string _nextdoch { get; set; }


        /// <summary>
        /// NextContractDocumentReference
        /// </summary>
        [Column("nextdocc")]
        [Display(Name = "Next Contract Document Ref.")]
        public virtual string NextContractDocumentReference { get; set; }

        /// <summary>
        /// Blocked alias for nextdocc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextContractDocumentReference' instead.", true)]
        public virtual string _nextdocc { get; set; }


        /// <summary>
        /// NextInstallationDocumentReference
        /// </summary>
        [Column("nextdoci")]
        [Display(Name = "Next Installation Document Ref")]
        public virtual string NextInstallationDocumentReference { get; set; }

        /// <summary>
        /// Blocked alias for nextdoci.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextInstallationDocumentReference' instead.", true)]
        public virtual string _nextdoci { get; set; }


        /// <summary>
        /// ProcessInternalContacts
        /// </summary>
        [Column("incintcon")]
        [Display(Name = "Process Internal Contacts")]
        public virtual bool ProcessInternalContacts { get; set; }

        /// <summary>
        /// Blocked alias for incintcon.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ProcessInternalContacts' instead.", true)]
        public virtual bool _incintcon { get; set; }


        /// <summary>
        /// WorksheetDocumentComment1
        /// </summary>
        [Column("comm1ws")]
        [Display(Name = "Worksheet Document Comment 1")]
        public virtual string WorksheetDocumentComment1 { get; set; }

        /// <summary>
        /// Blocked alias for comm1ws; the ws-suffixed columns belong to the worksheet group and the
        /// c-suffixed ones to the contract group.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDocumentComment1' instead.", true)]
        public virtual string _comm1ws { get; set; }


        /// <summary>
        /// WorksheetDocumentComment2
        /// </summary>
        [Column("comm2ws")]
        [Display(Name = "Worksheet Document Comment 2")]
        public virtual string WorksheetDocumentComment2 { get; set; }

        /// <summary>
        /// Blocked alias for comm2ws.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDocumentComment2' instead.", true)]
        public virtual string _comm2ws { get; set; }


        /// <summary>
        /// WorksheetDocumentCustReference
        /// </summary>
        [Column("custrefws")]
        [Display(Name = "Worksheet Document Cust Ref.")]
        public virtual string WorksheetDocumentCustReference { get; set; }

        /// <summary>
        /// Blocked alias for custrefws.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDocumentCustReference' instead.", true)]
        public virtual string _custrefws { get; set; }


        /// <summary>
        /// WorksheetDocumentExtraReference
        /// </summary>
        [Column("extrarefws")]
        [Display(Name = "Worksheet Document Extra Ref.")]
        public virtual string WorksheetDocumentExtraReference { get; set; }

        /// <summary>
        /// Blocked alias for extrarefws.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDocumentExtraReference' instead.", true)]
        public virtual string _extrarefws { get; set; }


        /// <summary>
        /// WorksheetDocumentExtraDate
        /// </summary>
        [Column("extradatews")]
        [Display(Name = "Worksheet Document Extra Date")]
        public virtual string WorksheetDocumentExtraDate { get; set; }

        /// <summary>
        /// Blocked alias for extradatews, a string column despite holding a date label.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDocumentExtraDate' instead.", true)]
        public virtual string _extradatews { get; set; }


        /// <summary>
        /// ContractDocumentComment1
        /// </summary>
        [Column("comm1c")]
        [Display(Name = "Contract Document Comment 1")]
        public virtual string ContractDocumentComment1 { get; set; }

        /// <summary>
        /// Blocked alias for comm1c.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDocumentComment1' instead.", true)]
        public virtual string _comm1c { get; set; }


        /// <summary>
        /// ContractDocumentComment2
        /// </summary>
        [Column("comm2c")]
        [Display(Name = "Contract Document Comment 2")]
        public virtual string ContractDocumentComment2 { get; set; }

        /// <summary>
        /// Blocked alias for comm2c.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDocumentComment2' instead.", true)]
        public virtual string _comm2c { get; set; }


        /// <summary>
        /// ContractDocumentCustReference
        /// </summary>
        [Column("custrefc")]
        [Display(Name = "Contract Document Cust Ref.")]
        public virtual string ContractDocumentCustReference { get; set; }

        /// <summary>
        /// Blocked alias for custrefc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDocumentCustReference' instead.", true)]
        public virtual string _custrefc { get; set; }


        /// <summary>
        /// ContractDocumentExtraReference
        /// </summary>
        [Column("extrarefc")]
        [Display(Name = "Contract Document Extra Ref.")]
        public virtual string ContractDocumentExtraReference { get; set; }

        /// <summary>
        /// Blocked alias for extrarefc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDocumentExtraReference' instead.", true)]
        public virtual string _extrarefc { get; set; }


        /// <summary>
        /// ContractDocumentExtraDate
        /// </summary>
        [Column("extradatec")]
        [Display(Name = "Contract Document Extra Date")]
        public virtual string ContractDocumentExtraDate { get; set; }

        /// <summary>
        /// Blocked alias for extradatec.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDocumentExtraDate' instead.", true)]
        public virtual string _extradatec { get; set; }


        /// <summary>
        /// WorksheetDetail
        /// </summary>
        [Column("detailws")]
        [Display(Name = "Worksheet Detail")]
        public virtual string WorksheetDetail { get; set; }

        /// <summary>
        /// Blocked alias for detailws.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetDetail' instead.", true)]
        public virtual string _detailws { get; set; }


        /// <summary>
        /// ContractDetail
        /// </summary>
        [Column("detailc")]
        [Display(Name = "Contract Detail")]
        public virtual string ContractDetail { get; set; }

        /// <summary>
        /// Blocked alias for detailc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractDetail' instead.", true)]
        public virtual string _detailc { get; set; }


        /// <summary>
        /// AnalyseHelpdeskToOwner
        /// </summary>
        [Column("lanalhelpo")]
        [Display(Name = "Analyse Helpdesk To Owner Flag")]
        public virtual bool AnalyseHelpdeskToOwner { get; set; }

        /// <summary>
        /// Blocked alias for lanalhelpo.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalyseHelpdeskToOwner' instead.", true)]
        public virtual bool _lanalhelpo { get; set; }


        /// <summary>
        /// WorksheetExtendedDescription
        /// </summary>
        [Column("extendedws")]
        [Display(Name = "Worksheet Extended Description")]
        public virtual string WorksheetExtendedDescription { get; set; }

        /// <summary>
        /// Blocked alias for extendedws.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksheetExtendedDescription' instead.", true)]
        public virtual string _extendedws { get; set; }


        /// <summary>
        /// NextCreditNoteDocumentReference
        /// </summary>
        [Column("nextdoccr")]
        [Display(Name = "Next Credit Note Document Ref.")]
        public virtual string NextCreditNoteDocumentReference { get; set; }

        /// <summary>
        /// Blocked alias for nextdoccr, the fourth next-reference string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextCreditNoteDocumentReference' instead.", true)]
        public virtual string _nextdoccr { get; set; }


        /// <summary>
        /// RecordScheduleOnCallHist
        /// </summary>
        [Column("schedhist")]
        [Display(Name = "Record Schedule On Call Hist.")]
        public virtual bool RecordScheduleOnCallHist { get; set; }

        /// <summary>
        /// Blocked alias for schedhist.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordScheduleOnCallHist' instead.", true)]
        public virtual bool _schedhist { get; set; }


        /// <summary>
        /// DefaultDocketNumberToCallReference
        /// </summary>
        [Column("docketdef")]
        [Display(Name = "Default Docket No. To Call Ref")]
        public virtual bool DefaultDocketNumberToCallReference { get; set; }

        /// <summary>
        /// Blocked alias for docketdef; the mapped property is a bool.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultDocketNumberToCallReference' instead.", true)]
        public virtual bool _docketdef { get; set; }


        /// <summary>
        /// DefaultBillingItemAnalysis
        /// </summary>
        [Column("cntsanal")]
        [Display(Name = "Default Billing Item S.Analysi")]
        public virtual string DefaultBillingItemAnalysis { get; set; }

        /// <summary>
        /// Blocked alias for cntsanal.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultBillingItemAnalysis' instead.", true)]
        public virtual string _cntsanal { get; set; }


        /// <summary>
        /// BulkUpdateOfRemote
        /// </summary>
        [Column("bulkremote")]
        [Display(Name = "Bulk Update Of Remote?")]
        public virtual bool BulkUpdateOfRemote { get; set; }

        /// <summary>
        /// Blocked alias for bulkremote.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BulkUpdateOfRemote' instead.", true)]
        public virtual bool _bulkremote { get; set; }


        /// <summary>
        /// CalendarStartTime
        /// </summary>
        [Column("calstime")]
        [Display(Name = "Calendar Start Time")]
        public virtual string CalendarStartTime { get; set; }

        /// <summary>
        /// Blocked alias for calstime; CalendarStartTime is stored as text.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CalendarStartTime' instead.", true)]
        public virtual string _calstime { get; set; }


        /// <summary>
        /// CalendarEndTime
        /// </summary>
        [Column("caletime")]
        [Display(Name = "Calendar End Time")]
        public virtual string CalendarEndTime { get; set; }

        /// <summary>
        /// Blocked alias for caletime.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CalendarEndTime' instead.", true)]
        public virtual string _caletime { get; set; }


        /// <summary>
        /// NoEmailStorage
        /// </summary>
        [Column("noemailst")]
        [Display(Name = "No Email Storage")]
        public virtual bool NoEmailStorage { get; set; }

        /// <summary>
        /// Blocked alias for noemailst.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NoEmailStorage' instead.", true)]
        public virtual bool _noemailst { get; set; }


        /// <summary>
        /// SeparateDeliveryAccounts
        /// </summary>
        [Column("sepdaccnts")]
        [Display(Name = "Separate Delivery Accounts")]
        public virtual bool SeparateDeliveryAccounts { get; set; }

        /// <summary>
        /// Blocked alias for sepdaccnts; SeparateDeliveryAccounts and SynchroniseDeliveryAccounts
        /// are independent flags.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SeparateDeliveryAccounts' instead.", true)]
        public virtual bool _sepdaccnts { get; set; }


        /// <summary>
        /// OrderSchedulerByFirstName
        /// </summary>
        [Column("schordbyfn")]
        [Display(Name = "Order Scheduler By First Name")]
        public virtual bool OrderSchedulerByFirstName { get; set; }

        /// <summary>
        /// Blocked alias for schordbyfn.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OrderSchedulerByFirstName' instead.", true)]
        public virtual bool _schordbyfn { get; set; }


        /// <summary>
        /// DefaultJobTypeHd
        /// </summary>
        [Column("jobtypehd")]
        [Display(Name = "Default Job Type - HD")]
        public virtual string DefaultJobTypeHd { get; set; }

        /// <summary>
        /// Blocked alias for jobtypehd; the four job type columns differ only in their two-letter
        /// suffix.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultJobTypeHd' instead.", true)]
        public virtual string _jobtypehd { get; set; }


        /// <summary>
        /// DefaultJobTypePm
        /// </summary>
        [Column("jobtypepm")]
        [Display(Name = "Default Job Type - PM")]
        public virtual string DefaultJobTypePm { get; set; }

        /// <summary>
        /// Blocked alias for jobtypepm.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultJobTypePm' instead.", true)]
        public virtual string _jobtypepm { get; set; }


        /// <summary>
        /// DefaultJobTypeIn
        /// </summary>
        [Column("jobtypein")]
        [Display(Name = "Default Job Type - IN")]
        public virtual string DefaultJobTypeIn { get; set; }

        /// <summary>
        /// Blocked alias for jobtypein.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultJobTypeIn' instead.", true)]
        public virtual string _jobtypein { get; set; }


        /// <summary>
        /// DefaultJobTypeCr
        /// </summary>
        [Column("jobtypecr")]
        [Display(Name = "Default Job Type - CR")]
        public virtual string DefaultJobTypeCr { get; set; }

        /// <summary>
        /// Blocked alias for jobtypecr.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultJobTypeCr' instead.", true)]
        public virtual string _jobtypecr { get; set; }


        /// <summary>
        /// HighlightPlannedSlaLimit
        /// </summary>
        [Column("schuseplan")]
        [Display(Name = "Highlight Planned SLA Limit")]
        public virtual bool HighlightPlannedSlaLimit { get; set; }

        /// <summary>
        /// Blocked alias for schuseplan, behind HighlightPlannedSlaLimit.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HighlightPlannedSlaLimit' instead.", true)]
        public virtual bool _schuseplan { get; set; }


        /// <summary>
        /// UseWorkingPatterns
        /// </summary>
        [Column("usewkpat")]
        [Display(Name = "Use Working Patterns")]
        public virtual bool UseWorkingPatterns { get; set; }

        /// <summary>
        /// Blocked alias for usewkpat.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseWorkingPatterns' instead.", true)]
        public virtual bool _usewkpat { get; set; }


        /// <summary>
        /// DoNotScheduleOnNonWorking
        /// </summary>
        [Column("dnschonwk")]
        [Display(Name = "Do Not Schedule On Non-Working")]
        public virtual bool DoNotScheduleOnNonWorking { get; set; }

        /// <summary>
        /// Blocked alias for dnschonwk.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DoNotScheduleOnNonWorking' instead.", true)]
        public virtual bool _dnschonwk { get; set; }


        /// <summary>
        /// WorkingPatternDisplayColour
        /// </summary>
        [Column("wkpatcol")]
        [Display(Name = "Working Pattern Display Colour")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorkingPatternDisplayColour { get; set; }

        /// <summary>
        /// Blocked alias for wkpatcol; WorkingPatternDisplayColour has the same colour Range of
        /// -9999999 to 99999999.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorkingPatternDisplayColour' instead.", true)]
        public virtual decimal _wkpatcol { get; set; }


        /// <summary>
        /// SendNotificationsToAllocate
        /// </summary>
        [Column("hdsnota")]
        [Display(Name = "Send Notifications To Allocate")]
        public virtual bool SendNotificationsToAllocate { get; set; }

        /// <summary>
        /// Blocked alias for hdsnota.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationsToAllocate' instead.", true)]
        public virtual bool _hdsnota { get; set; }


        /// <summary>
        /// SendNotificationsToOwner
        /// </summary>
        [Column("hdsnoto")]
        [Display(Name = "Send Notifications To Owner")]
        public virtual bool dmcrmconfSendNotificationsToOwner { get; set; }

        /// <summary>
        /// Blocked alias for hdsnoto. The mapped property is dmcrmconfSendNotificationsToOwner,
        /// without the underscore, while the sosnoto column further down uses the underscore form.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfSendNotificationsToOwner' instead.", true)]
        public virtual bool _hdsnoto { get; set; }


        /// <summary>
        /// NotifyIfAllocatedChanges
        /// </summary>
        [Column("hdnotalc")]
        [Display(Name = "Notify If Allocated Changes")]
        public virtual bool NotifyIfAllocatedChanges { get; set; }

        /// <summary>
        /// Blocked alias for hdnotalc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyIfAllocatedChanges' instead.", true)]
        public virtual bool _hdnotalc { get; set; }


        /// <summary>
        /// NotifyIfOwnerStageChanges
        /// </summary>
        [Column("hdnotowc")]
        [Display(Name = "Notify If Owner/Stage Changes")]
        public virtual bool NotifyIfOwnerStageChanges { get; set; }

        /// <summary>
        /// Blocked alias for hdnotowc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyIfOwnerStageChanges' instead.", true)]
        public virtual bool _hdnotowc { get; set; }


        /// <summary>
        /// HdUnitLengthOfTimeDisplay
        /// </summary>
        [Column("hdnotunit")]
        [Display(Name = "HD Unit Length Of Time Display")]
        public virtual string HdUnitLengthOfTimeDisplay { get; set; }

        /// <summary>
        /// Blocked alias for hdnotunit; HdUnitLengthOfTimeDisplay is the unit text that goes with
        /// the hdnottime count.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HdUnitLengthOfTimeDisplay' instead.", true)]
        public virtual string _hdnotunit { get; set; }


        /// <summary>
        /// HdNoOfUnitsMsgDisplayed
        /// </summary>
        [Column("hdnottime")]
        [Display(Name = "HD No Of Units Msg Displayed")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HdNoOfUnitsMsgDisplayed { get; set; }

        /// <summary>
        /// Blocked alias for hdnottime. HdNoOfUnitsMsgDisplayed is validated to -99 to 999, so 999
        /// passes and 1000 fails.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HdNoOfUnitsMsgDisplayed' instead.", true)]
        public virtual decimal _hdnottime { get; set; }


        /// <summary>
        /// SendNotificationOnStatus
        /// </summary>
        [Column("hdnotstatc")]
        [Display(Name = "Send Notification On Status")]
        public virtual bool SendNotificationOnStatus { get; set; }

        /// <summary>
        /// Blocked alias for hdnotstatc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationOnStatus' instead.", true)]
        public virtual bool _hdnotstatc { get; set; }


        /// <summary>
        /// SendNotificationOnPriority
        /// </summary>
        [Column("hdnotprioc")]
        [Display(Name = "Send Notification On Priority")]
        public virtual bool SendNotificationOnPriority { get; set; }

        /// <summary>
        /// Blocked alias for hdnotprioc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationOnPriority' instead.", true)]
        public virtual bool _hdnotprioc { get; set; }


        /// <summary>
        /// SendNotificationOnNoteAdd
        /// </summary>
        [Column("hdnotnotes")]
        [Display(Name = "Send Notification On Note Add")]
        public virtual bool SendNotificationOnNoteAdd { get; set; }

        /// <summary>
        /// Blocked alias for hdnotnotes.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationOnNoteAdd' instead.", true)]
        public virtual bool _hdnotnotes { get; set; }


        /// <summary>
        /// SendNotificationOnCallLog
        /// </summary>
        [Column("hdnotlog")]
        [Display(Name = "Send Notification On Call Log")]
        public virtual bool SendNotificationOnCallLog { get; set; }

        /// <summary>
        /// Blocked alias for hdnotlog.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationOnCallLog' instead.", true)]
        public virtual bool _hdnotlog { get; set; }


        /// <summary>
        /// SynchroniseDeliveryAccounts
        /// </summary>
        [Column("syndaccnts")]
        [Display(Name = "Synchronise Delivery Accounts")]
        public virtual bool SynchroniseDeliveryAccounts { get; set; }

        /// <summary>
        /// Blocked alias for syndaccnts.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SynchroniseDeliveryAccounts' instead.", true)]
        public virtual bool _syndaccnts { get; set; }


        /// <summary>
        /// SendNotificationsToSchFor
        /// </summary>
        [Column("acsnotsf")]
        [Display(Name = "Send Notifications To Sch For")]
        public virtual bool SendNotificationsToSchFor { get; set; }

        /// <summary>
        /// Blocked alias for acsnotsf.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationsToSchFor' instead.", true)]
        public virtual bool _acsnotsf { get; set; }


        /// <summary>
        /// SendNotificationsToIntCont
        /// </summary>
        [Column("acsnotic")]
        [Display(Name = "Send Notifications To Int Cont")]
        public virtual bool SendNotificationsToIntCont { get; set; }

        /// <summary>
        /// Blocked alias for acsnotic.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendNotificationsToIntCont' instead.", true)]
        public virtual bool _acsnotic { get; set; }


        /// <summary>
        /// NotifyActivityCreated
        /// </summary>
        [Column("acnotcr")]
        [Display(Name = "Notify Activity Created")]
        public virtual bool NotifyActivityCreated { get; set; }

        /// <summary>
        /// Blocked alias for acnotcr; the acnot columns each back one Notify flag.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyActivityCreated' instead.", true)]
        public virtual bool _acnotcr { get; set; }


        /// <summary>
        /// NotifySchForChanges
        /// </summary>
        [Column("acnotsfc")]
        [Display(Name = "Notify Sch For Changes")]
        public virtual bool NotifySchForChanges { get; set; }

        /// <summary>
        /// Blocked alias for acnotsfc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifySchForChanges' instead.", true)]
        public virtual bool _acnotsfc { get; set; }


        /// <summary>
        /// NotifyContactChanges
        /// </summary>
        [Column("acnotcc")]
        [Display(Name = "Notify Contact Changes")]
        public virtual bool NotifyContactChanges { get; set; }

        /// <summary>
        /// Blocked alias for acnotcc.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyContactChanges' instead.", true)]
        public virtual bool _acnotcc { get; set; }


        /// <summary>
        /// NotifyActivityCleared
        /// </summary>
        [Column("acnotacl")]
        [Display(Name = "Notify Activity Cleared")]
        public virtual bool NotifyActivityCleared { get; set; }

        /// <summary>
        /// Blocked alias for acnotacl.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyActivityCleared' instead.", true)]
        public virtual bool _acnotacl { get; set; }


        /// <summary>
        /// NotifyActivityChanged
        /// </summary>
        [Column("acnotacch")]
        [Display(Name = "Notify Activity Changed")]
        public virtual bool NotifyActivityChanged { get; set; }

        /// <summary>
        /// Blocked alias for acnotacch.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyActivityChanged' instead.", true)]
        public virtual bool _acnotacch { get; set; }


        /// <summary>
        /// NotifyReminderDue
        /// </summary>
        [Column("acnotrmdue")]
        [Display(Name = "Notify Reminder Due")]
        public virtual bool NotifyReminderDue { get; set; }

        /// <summary>
        /// Blocked alias for acnotrmdue.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyReminderDue' instead.", true)]
        public virtual bool _acnotrmdue { get; set; }


        /// <summary>
        /// AcNoOfUnitsMsgDisplayed
        /// </summary>
        [Column("acnottime")]
        [Display(Name = "AC No Of Units Msg Displayed")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AcNoOfUnitsMsgDisplayed { get; set; }

        /// <summary>
        /// Blocked alias for acnottime, the Ac unit count with the same -99 to 999 Range as the Hd
        /// and So counts.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AcNoOfUnitsMsgDisplayed' instead.", true)]
        public virtual decimal _acnottime { get; set; }


        /// <summary>
        /// dmcrmconf_AcUnitLengthOfTimeDisplay
        /// </summary>
        [Column("acnotunit")]
        [Display(Name = "AC Unit Length Of Time Display")]
        public virtual string dmcrmconf_AcUnitLengthOfTimeDisplay { get; set; }

        /// <summary>
        /// Blocked alias for acnotunit. The mapped property is the underscore form
        /// dmcrmconf_AcUnitLengthOfTimeDisplay.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconf_AcUnitLengthOfTimeDisplay' instead.", true)]
        public virtual string _acnotunit { get; set; }


        /// <summary>
        /// dmcrmconf_SendNotificationsToOwner
        /// </summary>
        [Column("sosnoto")]
        [Display(Name = "Send Notifications To Owner")]
        public virtual bool dmcrmconf_SendNotificationsToOwner { get; set; }

        /// <summary>
        /// Blocked alias for sosnoto, behind dmcrmconf_SendNotificationsToOwner.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconf_SendNotificationsToOwner' instead.", true)]
        public virtual bool _sosnoto { get; set; }


        /// <summary>
        /// NotifyChaseDate
        /// </summary>
        [Column("sonotchase")]
        [Display(Name = "Notify Chase Date")]
        public virtual bool NotifyChaseDate { get; set; }

        /// <summary>
        /// Blocked alias for sonotchase.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NotifyChaseDate' instead.", true)]
        public virtual bool _sonotchase { get; set; }


        /// <summary>
        /// SoNoOfUnitsMsgDisplayed
        /// </summary>
        [Column("sonottime")]
        [Display(Name = "SO No Of Units Msg Displayed")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SoNoOfUnitsMsgDisplayed { get; set; }

        /// <summary>
        /// Blocked alias for sonottime, validated to -99 to 999.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SoNoOfUnitsMsgDisplayed' instead.", true)]
        public virtual decimal _sonottime { get; set; }


        /// <summary>
        /// dmcrmconfAcUnitLengthOfTimeDisplay
        /// </summary>
        [Column("sonotunit")]
        [Display(Name = "AC Unit Length Of Time Display")]
        public virtual string dmcrmconfAcUnitLengthOfTimeDisplay { get; set; }

        /// <summary>
        /// Blocked alias for sonotunit. The mapped property dmcrmconfAcUnitLengthOfTimeDisplay has
        /// the label AC Unit Length Of Time Display, although its column belongs to the so group.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmcrmconfAcUnitLengthOfTimeDisplay' instead.", true)]
        public virtual string _sonotunit { get; set; }


        /// <summary>
        /// CopyCompanyMemoToLedger
        /// </summary>
        [Column("cpcompmemo")]
        [Display(Name = "Copy Company Memo To Ledger")]
        public virtual bool CopyCompanyMemoToLedger { get; set; }

        /// <summary>
        /// Blocked alias for cpcompmemo.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CopyCompanyMemoToLedger' instead.", true)]
        public virtual bool _cpcompmemo { get; set; }


        /// <summary>
        /// ReverseContactPermissions
        /// </summary>
        [Column("rvcontflgs")]
        [Display(Name = "Reverse Contact Permissions")]
        public virtual bool ReverseContactPermissions { get; set; }

        /// <summary>
        /// Blocked alias for rvcontflgs.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReverseContactPermissions' instead.", true)]
        public virtual bool _rvcontflgs { get; set; }


        /// <summary>
        /// RecordCreationDate
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Blocked alias for datecreated. RecordCreationDate has no Fields member, so Into never
        /// copies it and each record keeps its own.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// RecordLastModifiedDate
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Blocked alias for datemodified; like the creation date, it is set by SetDefaultValues
        /// and never copied.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// RecordStatus
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Blocked alias for state. RecordStatus is a short, and RecordStatusType below reads and
        /// writes it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// RecordStatusType
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the raw short on every call, so the result always reflects the current
            // RecordStatus; nothing is cached.
            get
            {
                // The getter reads 1 as active, 2 as deleted and 3 as transaction. The locals are
                // typed short, so each comparison is short to short.
                var activeState = (short)(1);
                var deletedState = (short)(2);
                var transactionState = (short)(3);
                // Any other value, such as 0 when nothing has set RecordStatus, falls through to
                // UnknownType.
                if (RecordStatus == activeState) return RecordStatusTypes.Active;
                else if (RecordStatus == deletedState) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionState) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // The setter handles only Active and Deleted. Assigning Transaction or UnknownType
            // matches no case and leaves RecordStatus as it was: with status 1, setting
            // Transaction keeps 1, and the getter still reports Active.
            set
            {
                // Only the two listed cases write anything.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same code the getter reads back, so setting Active and then
                        // reading returns Active.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Deleted writes 2. Because RecordStatus is also in Fields, a copy taken
                        // afterwards carries the deleted state unless that field is excluded.
                        RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// Exposed table fields
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members are implicit ints counting up from 0 in declaration order, so
            /// AcNoOfUnitsMsgDisplayed is 0 and WorksheetExtendedDescription is 132. Inserting a
            /// member renumbers every later one. The order matches the checks in Into, which makes
            /// the two easy to compare when a column is added.
            /// </summary>
            AcNoOfUnitsMsgDisplayed,
            AllocatedCallColour,
            AnalyseContractBillingFlag,
            AnalyseHelpdeskBillingFlag,
            AnalyseHelpdeskToOwner,
            AnalyseInstalllBillingFlag,
            AutoAccountCodes,
            BankHolidayColour,
            BulkUpdateOfRemote,
            CalendarEndTime,
            CalendarStartTime,
            CanOverrideAccountStopFlag,
            CheckForActivityClash,
            /// <summary>
            /// Only CheckText2 to CheckText5 exist, matching the four properties on columns chtxt2
            /// to chtxt5.
            /// </summary>
            CheckText2,
            CheckText3,
            CheckText4,
            CheckText5,
            /// <summary>
            /// CompletedSlaCallColour selects column s6colour; the six call colour members are
            /// spread through the list by name, not by column number.
            /// </summary>
            CompletedSlaCallColour,
            ContactLetterTemplate,
            ContractDetail,
            ContractDocumentComment1,
            ContractDocumentComment2,
            ContractDocumentCustReference,
            ContractDocumentExtraDate,
            ContractDocumentExtraReference,
            ContractLetterTemplate,
            ContractRenewalActivityType,
            CopyCompanyMemoToLedger,
            CoveringLetterTemplate,
            DefaultBillingItemAnalysis,
            DefaultCoveringLetterFolder,
            DefaultDocketNumberToCallReference,
            /// <summary>
            /// Selects the int column defhdowner.
            /// </summary>
            DefaultHelpdeskOwner,
            DefaultJobTypeCr,
            DefaultJobTypeHd,
            DefaultJobTypeIn,
            DefaultJobTypePm,
            DefaultLetterTemplate,
            DefaultMailmerge,
            DefaultReturnWarehouse,
            DefaultSpreadsheet,
            DefaultTechnicalSpecFolder,
            DefaultTemplate,
            DefaultViewsToCurrentUser,
            /// <summary>
            /// The dmcrmconf members copy the property names exactly, underscore included. This
            /// member and dmcrmconfAcUnitLengthOfTimeDisplay pick different columns, acnotunit and
            /// sonotunit.
            /// </summary>
            dmcrmconf_AcUnitLengthOfTimeDisplay,
            /// <summary>
            /// Selects sosnoto, while dmcrmconfSendNotificationsToOwner selects hdsnoto.
            /// </summary>
            dmcrmconf_SendNotificationsToOwner,
            dmcrmconfAcUnitLengthOfTimeDisplay,
            dmcrmconfDefaultDateDisplay,
            dmcrmconfOutlookEntryId,
            dmcrmconfOutlookStoreId,
            dmcrmconfSendNotificationsToOwner,
            dmcrmconfTransferActivitiesToOutlook,
            DoNotScheduleOnNonWorking,
            EmailTemplate,
            EmailTemplateText,
            ExcludeQuotationValues,
            ForceOutcomeOnCompleted,
            /// <summary>
            /// HdNoOfUnitsMsgDisplayed, like the Ac and So unit counts, is a decimal that
            /// validation limits to -99 to 999.
            /// </summary>
            HdNoOfUnitsMsgDisplayed,
            HdPromptPreMail,
            HdSmsScheduled,
            HdUnitLengthOfTimeDisplay,
            HelpdeskLetterTemplate,
            HighlightPlannedSlaLimit,
            InstallationActivityType,
            JobCostingLink,
            MailStorageFolder,
            /// <summary>
            /// The four next-reference members sit together here; excluding all four keeps a
            /// target's own numbering strings through a copy.
            /// </summary>
            NextContractDocumentReference,
            NextCreditNoteDocumentReference,
            NextHelpdeskDocumentReference,
            NextInstallationDocumentReference,
            NoEmailStorage,
            NotifyActivityChanged,
            NotifyActivityCleared,
            NotifyActivityCreated,
            NotifyChaseDate,
            NotifyContactChanges,
            NotifyIfAllocatedChanges,
            NotifyIfOwnerStageChanges,
            NotifyReminderDue,
            NotifySchForChanges,
            OpportunityLetterTemplate,
            OpportunityValue1,
            OpportunityValue2,
            OpportunityValue3,
            OrderSchedulerByFirstName,
            OutlookContactFolder,
            /// <summary>
            /// Same spelling as the property, so nameof-style lookups between the two stay
            /// consistent.
            /// </summary>
            PafIdStrring,
            PlannedCallColour,
            PreventContractAddressWarn,
            PreventScheduleAccountStop,
            PreventScheduleCallHeld,
            ProcessInternalContacts,
            QuotationStorageFolder,
            /// <summary>
            /// RaisedCallColour selects column s1colour.
            /// </summary>
            RaisedCallColour,
            RecordScheduleOnCallHist,
            /// <summary>
            /// RecordStatus is member 95, the only record-keeping column that copy requests can
            /// include or exclude.
            /// </summary>
            RecordStatus,
            ReverseContactPermissions,
            SchedulerActivityType,
            SendNotificationOnCallLog,
            SendNotificationOnNoteAdd,
            SendNotificationOnPriority,
            SendNotificationOnStatus,
            SendNotificationsToAllocate,
            SendNotificationsToIntCont,
            SendNotificationsToSchFor,
            SeparateDeliveryAccounts,
            SetOpportunityOwnerToUser,
            /// <summary>
            /// The five SMS members run from here to SmsPrefix; SmsPassword among them is copied
            /// unless excluded.
            /// </summary>
            SmsAccountId,
            SmsEmail,
            SmsFrom,
            SmsPassword,
            SmsPrefix,
            SoNoOfUnitsMsgDisplayed,
            SuppressContactAddressWarn,
            SynchroniseDeliveryAccounts,
            TransferContactsToOutlook,
            TravellingCallColour,
            /// <summary>
            /// The four Ttw members select the ttwacc, ttwmap, ttwpass and ttwuser columns in name
            /// order.
            /// </summary>
            TtwAccount,
            TtwDefaultMap,
            TtwPassword,
            TtwUser,
            UseEmailTemplate,
            UseWorkingPatterns,
            WeekendColour,
            WorkingCallColour,
            WorkingPatternDisplayColour,
            WorksheetDetail,
            WorksheetDocumentComment1,
            WorksheetDocumentComment2,
            WorksheetDocumentCustReference,
            WorksheetDocumentExtraDate,
            WorksheetDocumentExtraReference,
            /// <summary>
            /// Last member. A new column added to the class needs a member here and a matching
            /// block in Into; otherwise copy requests never touch it.
            /// </summary>
            WorksheetExtendedDescription
        }
    }
}
