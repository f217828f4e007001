/*
 * Maps one row of the dmcrmconf table to a CRM settings object for Entity Framework Core, with
 * RecordId as its only key. Each property is bound to a column by [Column], so a C# name can
 * change without touching SQL, while each column string must match the database exactly. Every
 * [Display] label here repeats its property name and is not updated when the property is renamed.
 * Only the key, the two dates and RecordStatus are non-nullable value types; every other setting
 * is a string or a nullable value, so a NULL column reads back as null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// [Table] binds the class to dmcrmconf, and [PrimaryKey] names the same property that [Key]
    /// marks below, so any change of key has to edit both attributes to keep them pointing at one
    /// property.
    /// </summary>
    [Table("dmcrmconf")]
    [PrimaryKey(nameof(RecordId))]
    public class CRMOption
    {
        /// <summary>
        /// By EF Core convention an int key is treated as generated on add, so a new instance left
        /// at 0 gets its id from the database when saved rather than from this class.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// A non-nullable DateTime left unset holds DateTime.MinValue, and a NULL in this column
        /// cannot be read into it, so every row must carry a creation date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Same rule as the creation date: nothing in this class sets it, so the value saved is
        /// whatever the caller assigned before SaveChanges.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// A short holds only -32768 to 32767, so any status code written here must fit that range,
        /// and like the dates it cannot take a NULL from the column.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// The SMS settings in this group are plain strings with no length attribute, so EF Core
        /// uses the provider's default string mapping and checks nothing about their content.
        /// </summary>
        [Column("smsaccid")]
        [Display(Name = "SmsAccountId")]
        public virtual string SmsAccountId { get; set; }

        [Column("smsaccpass")]
        [Display(Name = "SmsPassword")]
        public virtual string SmsPassword { get; set; }

        [Column("smsemail")]
        [Display(Name = "SmsEmail")]
        public virtual string SmsEmail { get; set; }

        [Column("smsprefixi")]
        [Display(Name = "SmsPrefix")]
        public virtual string SmsPrefix { get; set; }

        /// <summary>
        /// Stored in smsprefixe, the column beside smsprefixi that backs SmsPrefix; the two are
        /// separate values and the property name does not follow the column name.
        /// </summary>
        [Column("smsprefixe")]
        [Display(Name = "HdPromptPreMail")]
        public virtual string HdPromptPreMail { get; set; }

        /// <summary>
        /// A bool? has three states, so false and null differ: a row whose column is NULL reads
        /// back as null, and code testing this flag must choose how to treat that case.
        /// </summary>
        [Column("smssch")]
        [Display(Name = "HdSmsScheduled")]
        public virtual bool? HdSmsScheduled { get; set; }

        [Column("pafaccess")]
        [Display(Name = "PafIdStrring")]
        public virtual string PafIdStrring { get; set; }

        /// <summary>
        /// The four ttw columns (account, user, password, default map) are read and written as
        /// independent strings; nothing here ties them together or requires all four to be set.
        /// </summary>
        [Column("ttwacc")]
        [Display(Name = "TtwAccount")]
        public virtual string TtwAccount { get; set; }

        [Column("ttwuser")]
        [Display(Name = "TtwUser")]
        public virtual string TtwUser { get; set; }

        [Column("ttwpass")]
        [Display(Name = "TtwPassword")]
        public virtual string TtwPassword { get; set; }

        [Column("ttwmap")]
        [Display(Name = "TtwDefaultMap")]
        public virtual string TtwDefaultMap { get; set; }

        [Column("smsfrom")]
        [Display(Name = "SmsFrom")]
        public virtual string SmsFrom { get; set; }

        /// <summary>
        /// Transfer flags are nullable, so null is kept apart from an explicit false on save and
        /// load.
        /// </summary>
        [Column("transcont")]
        [Display(Name = "TransferContactsToOutlook")]
        public virtual bool? TransferContactsToOutlook { get; set; }

        /// <summary>
        /// The property name carries the dmcrmconf prefix and so does its Display label, so
        /// anything keyed on property names sees the prefixed form, while the column is still
        /// transact.
        /// </summary>
        [Column("transact")]
        [Display(Name = "dmcrmconfTransferActivitiesToOutlook")]
        public virtual bool? dmcrmconfTransferActivitiesToOutlook { get; set; }

        [Column("checkclash")]
        [Display(Name = "CheckForActivityClash")]
        public virtual bool? CheckForActivityClash { get; set; }

        /// <summary>
        /// Template and mail-merge settings are held as raw strings; EF Core stores them as given
        /// and does no check that the text names anything that exists.
        /// </summary>
        [Column("letttempl")]
        [Display(Name = "DefaultLetterTemplate")]
        public virtual string DefaultLetterTemplate { get; set; }

        [Column("deftempl")]
        [Display(Name = "DefaultTemplate")]
        public virtual string DefaultTemplate { get; set; }

        [Column("defmailm")]
        [Display(Name = "DefaultMailmerge")]
        public virtual string DefaultMailmerge { get; set; }

        [Column("defspread")]
        [Display(Name = "DefaultSpreadsheet")]
        public virtual string DefaultSpreadsheet { get; set; }

        [Column("autoaccnt")]
        [Display(Name = "AutoAccountCodes")]
        public virtual bool? AutoAccountCodes { get; set; }

        [Column("dcurruser")]
        [Display(Name = "DefaultViewsToCurrentUser")]
        public virtual bool? DefaultViewsToCurrentUser { get; set; }

        /// <summary>
        /// A date display setting kept as a string, so its format is whatever the stored text says;
        /// EF Core does no conversion on it.
        /// </summary>
        [Column("datedisp")]
        [Display(Name = "dmcrmconfDefaultDateDisplay")]
        public virtual string dmcrmconfDefaultDateDisplay { get; set; }

        [Column("mailfolder")]
        [Display(Name = "MailStorageFolder")]
        public virtual string MailStorageFolder { get; set; }

        /// <summary>
        /// The store id and entry id are two separate string columns; a reader that needs both must
        /// handle either being null on its own.
        /// </summary>
        [Column("ctstoreid")]
        [Display(Name = "dmcrmconfOutlookStoreId")]
        public virtual string dmcrmconfOutlookStoreId { get; set; }

        [Column("ctentryid")]
        [Display(Name = "dmcrmconfOutlookEntryId")]
        public virtual string dmcrmconfOutlookEntryId { get; set; }

        [Column("ctfolder")]
        [Display(Name = "OutlookContactFolder")]
        public virtual string OutlookContactFolder { get; set; }

        [Column("templtext")]
        [Display(Name = "EmailTemplateText")]
        public virtual string EmailTemplateText { get; set; }

        /// <summary>
        /// A nullable flag stored apart from EmailTemplateText, so the template text can be present
        /// while this flag is false or null, and the reverse.
        /// </summary>
        [Column("istempl")]
        [Display(Name = "UseEmailTemplate")]
        public virtual bool? UseEmailTemplate { get; set; }

        [Column("templfile")]
        [Display(Name = "CoveringLetterTemplate")]
        public virtual string CoveringLetterTemplate { get; set; }

        [Column("defcovlett")]
        [Display(Name = "DefaultCoveringLetterFolder")]
        public virtual string DefaultCoveringLetterFolder { get; set; }

        [Column("deftecspec")]
        [Display(Name = "DefaultTechnicalSpecFolder")]
        public virtual string DefaultTechnicalSpecFolder { get; set; }

        [Column("quotefolder")]
        [Display(Name = "QuotationStorageFolder")]
        public virtual string QuotationStorageFolder { get; set; }

        [Column("conttempl")]
        [Display(Name = "ContactLetterTemplate")]
        public virtual string ContactLetterTemplate { get; set; }

        [Column("helptempl")]
        [Display(Name = "HelpdeskLetterTemplate")]
        public virtual string HelpdeskLetterTemplate { get; set; }

        [Column("opptempl")]
        [Display(Name = "OpportunityLetterTemplate")]
        public virtual string OpportunityLetterTemplate { get; set; }

        [Column("contrtempl")]
        [Display(Name = "ContractLetterTemplate")]
        public virtual string ContractLetterTemplate { get; set; }

        /// <summary>
        /// Colours are decimal? with no precision or column type given, so EF Core takes the type
        /// from the provider's default decimal mapping; s1colour to s5colour back the five
        /// call-stage colours in order.
        /// </summary>
        [Column("s1colour")]
        [Display(Name = "RaisedCallColour")]
        public virtual decimal? RaisedCallColour { get; set; }

        [Column("s2colour")]
        [Display(Name = "AllocatedCallColour")]
        public virtual decimal? AllocatedCallColour { get; set; }

        [Column("s3colour")]
        [Display(Name = "PlannedCallColour")]
        public virtual decimal? PlannedCallColour { get; set; }

        [Column("s4colour")]
        [Display(Name = "TravellingCallColour")]
        public virtual decimal? TravellingCallColour { get; set; }

        [Column("s5colour")]
        [Display(Name = "WorkingCallColour")]
        public virtual decimal? WorkingCallColour { get; set; }

        [Column("callactype")]
        [Display(Name = "SchedulerActivityType")]
        public virtual string SchedulerActivityType { get; set; }

        /// <summary>
        /// s6colour comes after callactype in the class, but property order has no effect on the
        /// mapping; each property is tied to its column by name alone.
        /// </summary>
        [Column("s6colour")]
        [Display(Name = "CompletedSlaCallColour")]
        public virtual decimal? CompletedSlaCallColour { get; set; }

        /// <summary>
        /// A nullable int with no navigation property declared in this class, so EF Core handles it
        /// as a plain value here and loads no related entity through it.
        /// </summary>
        [Column("defhdowner")]
        [Display(Name = "DefaultHelpdeskOwner")]
        public virtual int? DefaultHelpdeskOwner { get; set; }

        [Column("servactype")]
        [Display(Name = "ContractRenewalActivityType")]
        public virtual string ContractRenewalActivityType { get; set; }

        [Column("emailtempl")]
        [Display(Name = "EmailTemplate")]
        public virtual string EmailTemplate { get; set; }

        [Column("opptouser")]
        [Display(Name = "SetOpportunityOwnerToUser")]
        public virtual bool? SetOpportunityOwnerToUser { get; set; }

        /// <summary>
        /// The three opportunity value settings are independent string columns oppvalue1 to
        /// oppvalue3, each free to be null.
        /// </summary>
        [Column("oppvalue1")]
        [Display(Name = "OpportunityValue1")]
        public virtual string OpportunityValue1 { get; set; }

        [Column("oppvalue2")]
        [Display(Name = "OpportunityValue2")]
        public virtual string OpportunityValue2 { get; set; }

        [Column("oppvalue3")]
        [Display(Name = "OpportunityValue3")]
        public virtual string OpportunityValue3 { get; set; }

        [Column("exquoteval")]
        [Display(Name = "ExcludeQuotationValues")]
        public virtual bool? ExcludeQuotationValues { get; set; }

        /// <summary>
        /// The account-stop, address-warning and outcome settings below are each a separate bool?
        /// column; a NULL in any of them reads back as null, not false.
        /// </summary>
        [Column("stopovr")]
        [Display(Name = "CanOverrideAccountStopFlag")]
        public virtual bool? CanOverrideAccountStopFlag { get; set; }

        [Column("accountstop")]
        [Display(Name = "PreventScheduleAccountStop")]
        public virtual bool? PreventScheduleAccountStop { get; set; }

        [Column("noadrwarn")]
        [Display(Name = "SuppressContactAddressWarn")]
        public virtual bool? SuppressContactAddressWarn { get; set; }

        [Column("forceoutcome")]
        [Display(Name = "ForceOutcomeOnCompleted")]
        public virtual bool? ForceOutcomeOnCompleted { get; set; }

        [Column("holdstop")]
        [Display(Name = "PreventScheduleCallHeld")]
        public virtual bool? PreventScheduleCallHeld { get; set; }

        [Column("nocontrwarn")]
        [Display(Name = "PreventContractAddressWarn")]
        public virtual bool? PreventContractAddressWarn { get; set; }

        /// <summary>
        /// Four free-text columns chtxt2 to chtxt5, mapped one to one onto CheckText2 to
        /// CheckText5.
        /// </summary>
        [Column("chtxt2")]
        [Display(Name = "CheckText2")]
        public virtual string CheckText2 { get; set; }

        [Column("chtxt3")]
        [Display(Name = "CheckText3")]
        public virtual string CheckText3 { get; set; }

        [Column("chtxt4")]
        [Display(Name = "CheckText4")]
        public virtual string CheckText4 { get; set; }

        [Column("chtxt5")]
        [Display(Name = "CheckText5")]
        public virtual string CheckText5 { get; set; }

        [Column("lcostingon")]
        [Display(Name = "JobCostingLink")]
        public virtual bool? JobCostingLink { get; set; }

        [Column("returnwh")]
        [Display(Name = "DefaultReturnWarehouse")]
        public virtual string DefaultReturnWarehouse { get; set; }

        /// <summary>
        /// Holiday and weekend colours follow the same decimal? mapping as the call colours above,
        /// with precision left to the provider.
        /// </summary>
        [Column("holcolour")]
        [Display(Name = "BankHolidayColour")]
        public virtual decimal? BankHolidayColour { get; set; }

        [Column("wecolour")]
        [Display(Name = "WeekendColour")]
        public virtual decimal? WeekendColour { get; set; }

        [Column("instactype")]
        [Display(Name = "InstallationActivityType")]
        public virtual string InstallationActivityType { get; set; }

        /// <summary>
        /// The billing analysis flags for helpdesk, contract and installation are three independent
        /// columns; setting one has no effect on the others.
        /// </summary>
        [Column("lanalhelp")]
        [Display(Name = "AnalyseHelpdeskBillingFlag")]
        public virtual bool? AnalyseHelpdeskBillingFlag { get; set; }

        [Column("lanalcont")]
        [Display(Name = "AnalyseContractBillingFlag")]
        public virtual bool? AnalyseContractBillingFlag { get; set; }

        [Column("lanalinst")]
        [Display(Name = "AnalyseInstalllBillingFlag")]
        public virtual bool? AnalyseInstalllBillingFlag { get; set; }

        /// <summary>
        /// The next-reference values are plain strings with no concurrency token on the entity, so
        /// EF Core writes whatever value the caller set, and when two contexts save the same row
        /// the later save wins.
        /// </summary>
        [Column("nextdoch")]
        [Display(Name = "NextHelpdeskDocumentReference")]
        public virtual string NextHelpdeskDocumentReference { get; set; }

        [Column("nextdocc")]
        [Display(Name = "NextContractDocumentReference")]
        public virtual string NextContractDocumentReference { get; set; }

        [Column("nextdoci")]
        [Display(Name = "NextInstallationDocumentReference")]
        public virtual string NextInstallationDocumentReference { get; set; }

        [Column("incintcon")]
        [Display(Name = "ProcessInternalContacts")]
        public virtual bool? ProcessInternalContacts { get; set; }

        [Column("comm1ws")]
        [Display(Name = "WorksheetDocumentComment1")]
        public virtual string WorksheetDocumentComment1 { get; set; }

        [Column("comm2ws")]
        [Display(Name = "WorksheetDocumentComment2")]
        public virtual string WorksheetDocumentComment2 { get; set; }

        [Column("custrefws")]
        [Display(Name = "WorksheetDocumentCustReference")]
        public virtual string WorksheetDocumentCustReference { get; set; }

        [Column("extrarefws")]
        [Display(Name = "WorksheetDocumentExtraReference")]
        public virtual string WorksheetDocumentExtraReference { get; set; }

        /// <summary>
        /// An extra-date setting stored as a string, so EF Core neither parses nor validates it as
        /// a date.
        /// </summary>
        [Column("extradatews")]
        [Display(Name = "WorksheetDocumentExtraDate")]
        public virtual string WorksheetDocumentExtraDate { get; set; }

        /// <summary>
        /// The contract document fields mirror the worksheet fields above, each backed by its own
        /// c-suffixed column rather than sharing one.
        /// </summary>
        [Column("comm1c")]
        [Display(Name = "ContractDocumentComment1")]
        public virtual string ContractDocumentComment1 { get; set; }

        [Column("comm2c")]
        [Display(Name = "ContractDocumentComment2")]
        public virtual string ContractDocumentComment2 { get; set; }

        [Column("custrefc")]
        [Display(Name = "ContractDocumentCustReference")]
        public virtual string ContractDocumentCustReference { get; set; }

        [Column("extrarefc")]
        [Display(Name = "ContractDocumentExtraReference")]
        public virtual string ContractDocumentExtraReference { get; set; }

        [Column("extradatec")]
        [Display(Name = "ContractDocumentExtraDate")]
        public virtual string ContractDocumentExtraDate { get; set; }

        [Column("detailws")]
        [Display(Name = "WorksheetDetail")]
        public virtual string WorksheetDetail { get; set; }

        [Column("detailc")]
        [Display(Name = "ContractDetail")]
        public virtual string ContractDetail { get; set; }

        [Column("lanalhelpo")]
        [Display(Name = "AnalyseHelpdeskToOwner")]
        public virtual bool? AnalyseHelpdeskToOwner { get; set; }

        [Column("extendedws")]
        [Display(Name = "WorksheetExtendedDescription")]
        public virtual string WorksheetExtendedDescription { get; set; }

        /// <summary>
        /// A next credit-note reference on the same terms as the other next-reference strings:
        /// stored as text and never incremented by this class.
        /// </summary>
        [Column("nextdoccr")]
        [Display(Name = "NextCreditNoteDocumentReference")]
        public virtual string NextCreditNoteDocumentReference { get; set; }

        [Column("schedhist")]
        [Display(Name = "RecordScheduleOnCallHist")]
        public virtual bool? RecordScheduleOnCallHist { get; set; }

        [Column("docketdef")]
        [Display(Name = "DefaultDocketNumberToCallReference")]
        public virtual bool? DefaultDocketNumberToCallReference { get; set; }

        [Column("cntsanal")]
        [Display(Name = "DefaultBillingItemAnalysis")]
        public virtual string DefaultBillingItemAnalysis { get; set; }

        [Column("bulkremote")]
        [Display(Name = "BulkUpdateOfRemote")]
        public virtual bool? BulkUpdateOfRemote { get; set; }

        /// <summary>
        /// Start and end times are strings, so any comparison of the two must parse them first; EF
        /// Core applies no time format.
        /// </summary>
        [Column("calstime")]
        [Display(Name = "CalendarStartTime")]
        public virtual string CalendarStartTime { get; set; }

        [Column("caletime")]
        [Display(Name = "CalendarEndTime")]
        public virtual string CalendarEndTime { get; set; }

        [Column("noemailst")]
        [Display(Name = "NoEmailStorage")]
        public virtual bool? NoEmailStorage { get; set; }

        [Column("sepdaccnts")]
        [Display(Name = "SeparateDeliveryAccounts")]
        public virtual bool? SeparateDeliveryAccounts { get; set; }

        [Column("schordbyfn")]
        [Display(Name = "OrderSchedulerByFirstName")]
        public virtual bool? OrderSchedulerByFirstName { get; set; }

        /// <summary>
        /// Four default job types, one per column jobtypehd, jobtypepm, jobtypein and jobtypecr,
        /// each a string that may be null.
        /// </summary>
        [Column("jobtypehd")]
        [Display(Name = "DefaultJobTypeHd")]
        public virtual string DefaultJobTypeHd { get; set; }

        [Column("jobtypepm")]
        [Display(Name = "DefaultJobTypePm")]
        public virtual string DefaultJobTypePm { get; set; }

        [Column("jobtypein")]
        [Display(Name = "DefaultJobTypeIn")]
        public virtual string DefaultJobTypeIn { get; set; }

        [Column("jobtypecr")]
        [Display(Name = "DefaultJobTypeCr")]
        public virtual string DefaultJobTypeCr { get; set; }

        [Column("schuseplan")]
        [Display(Name = "HighlightPlannedSlaLimit")]
        public virtual bool? HighlightPlannedSlaLimit { get; set; }

        [Column("usewkpat")]
        [Display(Name = "UseWorkingPatterns")]
        public virtual bool? UseWorkingPatterns { get; set; }

        [Column("dnschonwk")]
        [Display(Name = "DoNotScheduleOnNonWorking")]
        public virtual bool? DoNotScheduleOnNonWorking { get; set; }

        /// <summary>
        /// Another decimal? colour column, mapped the same way as the other colour settings.
        /// </summary>
        [Column("wkpatcol")]
        [Display(Name = "WorkingPatternDisplayColour")]
        public virtual decimal? WorkingPatternDisplayColour { get; set; }

        /// <summary>
        /// Helpdesk notification settings: the flags below choose who is notified and on which
        /// changes, each as its own nullable column.
        /// </summary>
        [Column("hdsnota")]
        [Display(Name = "SendNotificationsToAllocate")]
        public virtual bool? SendNotificationsToAllocate { get; set; }

        /// <summary>
        /// Backs hdsnoto; it is a different column from sosnoto, which backs
        /// dmcrmconf_SendNotificationsToOwner further down, despite the near-identical names.
        /// </summary>
        [Column("hdsnoto")]
        [Display(Name = "dmcrmconfSendNotificationsToOwner")]
        public virtual bool? dmcrmconfSendNotificationsToOwner { get; set; }

        [Column("hdnotalc")]
        [Display(Name = "NotifyIfAllocatedChanges")]
        public virtual bool? NotifyIfAllocatedChanges { get; set; }

        [Column("hdnotowc")]
        [Display(Name = "NotifyIfOwnerStageChanges")]
        public virtual bool? NotifyIfOwnerStageChanges { get; set; }

        /// <summary>
        /// Pairs with the decimal below: this string holds the unit and HdNoOfUnitsMsgDisplayed
        /// holds the count, and either may be null on its own.
        /// </summary>
        [Column("hdnotunit")]
        [Display(Name = "HdUnitLengthOfTimeDisplay")]
        public virtual string HdUnitLengthOfTimeDisplay { get; set; }

        [Column("hdnottime")]
        [Display(Name = "HdNoOfUnitsMsgDisplayed")]
        public virtual decimal? HdNoOfUnitsMsgDisplayed { get; set; }

        [Column("hdnotstatc")]
        [Display(Name = "SendNotificationOnStatus")]
        public virtual bool? SendNotificationOnStatus { get; set; }

        [Column("hdnotprioc")]
        [Display(Name = "SendNotificationOnPriority")]
        public virtual bool? SendNotificationOnPriority { get; set; }

        [Column("hdnotnotes")]
        [Display(Name = "SendNotificationOnNoteAdd")]
        public virtual bool? SendNotificationOnNoteAdd { get; set; }

        [Column("hdnotlog")]
        [Display(Name = "SendNotificationOnCallLog")]
        public virtual bool? SendNotificationOnCallLog { get; set; }

        [Column("syndaccnts")]
        [Display(Name = "SynchroniseDeliveryAccounts")]
        public virtual bool? SynchroniseDeliveryAccounts { get; set; }

        [Column("acsnotsf")]
        [Display(Name = "SendNotificationsToSchFor")]
        public virtual bool? SendNotificationsToSchFor { get; set; }

        [Column("acsnotic")]
        [Display(Name = "SendNotificationsToIntCont")]
        public virtual bool? SendNotificationsToIntCont { get; set; }

        [Column("acnotcr")]
        [Display(Name = "NotifyActivityCreated")]
        public virtual bool? NotifyActivityCreated { get; set; }

        [Column("acnotsfc")]
        [Display(Name = "NotifySchForChanges")]
        public virtual bool? NotifySchForChanges { get; set; }

        [Column("acnotcc")]
        [Display(Name = "NotifyContactChanges")]
        public virtual bool? NotifyContactChanges { get; set; }

        [Column("acnotacl")]
        [Display(Name = "NotifyActivityCleared")]
        public virtual bool? NotifyActivityCleared { get; set; }

        [Column("acnotacch")]
        [Display(Name = "NotifyActivityChanged")]
        public virtual bool? NotifyActivityChanged { get; set; }

        [Column("acnotrmdue")]
        [Display(Name = "NotifyReminderDue")]
        public virtual bool? NotifyReminderDue { get; set; }

        /// <summary>
        /// The activity notification count, paired with the unit stored in acnotunit on the next
        /// property.
        /// </summary>
        [Column("acnottime")]
        [Display(Name = "AcNoOfUnitsMsgDisplayed")]
        public virtual decimal? AcNoOfUnitsMsgDisplayed { get; set; }

        /// <summary>
        /// Maps acnotunit; the underscore in the name sets it apart from
        /// dmcrmconfAcUnitLengthOfTimeDisplay, which maps sonotunit.
        /// </summary>
        [Column("acnotunit")]
        [Display(Name = "dmcrmconf_AcUnitLengthOfTimeDisplay")]
        public virtual string dmcrmconf_AcUnitLengthOfTimeDisplay { get; set; }

        /// <summary>
        /// Maps sosnoto and belongs with the so-prefixed columns that follow, not with the helpdesk
        /// flag in hdsnoto.
        /// </summary>
        [Column("sosnoto")]
        [Display(Name = "dmcrmconf_SendNotificationsToOwner")]
        public virtual bool? dmcrmconf_SendNotificationsToOwner { get; set; }

        [Column("sonotchase")]
        [Display(Name = "NotifyChaseDate")]
        public virtual bool? NotifyChaseDate { get; set; }

        [Column("sonottime")]
        [Display(Name = "SoNoOfUnitsMsgDisplayed")]
        public virtual decimal? SoNoOfUnitsMsgDisplayed { get; set; }

        /// <summary>
        /// Maps sonotunit and pairs with SoNoOfUnitsMsgDisplayed from sonottime, even though its
        /// name carries Ac; the mapping follows the column, not the name.
        /// </summary>
        [Column("sonotunit")]
        [Display(Name = "dmcrmconfAcUnitLengthOfTimeDisplay")]
        public virtual string dmcrmconfAcUnitLengthOfTimeDisplay { get; set; }

        /// <summary>
        /// Stored as a nullable flag, so null here stays distinct from an explicit false in the
        /// column.
        /// </summary>
        [Column("cpcompmemo")]
        [Display(Name = "CopyCompanyMemoToLedger")]
        public virtual bool? CopyCompanyMemoToLedger { get; set; }

        /// <summary>
        /// The last mapped column; a new setting is added as another property with its own [Column]
        /// name, and the database must have that column before rows are read.
        /// </summary>
        [Column("rvcontflgs")]
        [Display(Name = "ReverseContactPermissions")]
        public virtual bool? ReverseContactPermissions { get; set; }

    }
}
