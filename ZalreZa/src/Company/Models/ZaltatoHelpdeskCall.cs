/*
 * Maps each row of the dmhelp database table onto one object for Entity Framework Core, with no
 * logic of its own. Each property is bound to a column by name through its Column attribute, so
 * the order of properties in the class has no effect on the mapping. The Display attribute gives
 * each property a name that display and metadata layers can read. Most columns are nullable. Only
 * the key, the two record dates and RecordStatus are value types without a null option.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The Table attribute is needed because the class name differs from the table name. Without
    /// it, EF Core would name the table after the DbSet property or the class.
    /// </summary>
    [Table("dmhelp")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoHelpdeskCall
    {
        /// <summary>
        /// An int key with no explicit generation setting is treated by EF Core convention as
        /// generated by the database on insert, unless configured otherwise. A new object with
        /// RecordId 0 therefore gets its value from the store.
        /// </summary>
        [Column("id")]
        [Key]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Because DateTime here is non-nullable, a NULL in datecreated would fail when the row is
        /// read. An unset value is written as DateTime.MinValue, 0001-01-01.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Like RecordCreationDate, this is non-nullable. Nothing in this class updates it on save,
        /// so it keeps whatever value the caller assigns.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// A short maps to a small integer column. Being non-nullable, it defaults to 0 on a new
        /// object unless it is set.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Nullable reference types such as string? make EF Core treat the column as optional, so
        /// NULL round-trips as null rather than an empty string.
        /// </summary>
        [Column("jtcode")]
        [Display(Name = "JobType")]
        public virtual string? JobType { get; set; }
        [Column("billto")]
        [Display(Name = "dmhelpBillTo")]
        public virtual string? dmhelpBillTo { get; set; }
        [Column("insurerid")]
        [Display(Name = "InsurerId")]
        public virtual int? InsurerId { get; set; }
        /// <summary>
        /// The column name repstatid and the property name SubcontractorId differ. Queries written
        /// in raw SQL must use the column name, while LINQ uses the property name.
        /// </summary>
        [Column("repstatid")]
        [Display(Name = "SubcontractorId")]
        public virtual int? SubcontractorId { get; set; }
        [Column("hddel")]
        [Display(Name = "DeliveryMethod")]
        public virtual string? DeliveryMethod { get; set; }
        /// <summary>
        /// The name is used as it stands. It is a nullable int read from helpid and is separate
        /// from the RecordId key in id.
        /// </summary>
        [Column("helpid")]
        [Display(Name = "dmhelpItem")]
        public virtual int? dmhelpItem { get; set; }
        [Column("call_ref")]
        [Display(Name = "CallReference")]
        public virtual string? CallReference { get; set; }
        [Column("contid")]
        [Display(Name = "dmhelpContactId")]
        public virtual int? dmhelpContactId { get; set; }
        [Column("calldesc")]
        [Display(Name = "CallDescription")]
        public virtual string? CallDescription { get; set; }
        [Column("callnotes")]
        [Display(Name = "CallNotes")]
        public virtual string? CallNotes { get; set; }
        /// <summary>
        /// DateRaised, from calldate, is a separate column from RaisedDateAndTime, from raisetime,
        /// further down. Setting one does not change the other.
        /// </summary>
        [Column("calldate")]
        [Display(Name = "DateRaised")]
        public virtual DateTime? DateRaised { get; set; }
        /// <summary>
        /// This property maps priority. The dmhelpBillingPriority property further down maps the
        /// differently spelled column priorty, so the two must not be swapped.
        /// </summary>
        [Column("priority")]
        [Display(Name = "dmhelpPriority")]
        public virtual string? dmhelpPriority { get; set; }
        [Column("raisedby")]
        [Display(Name = "RaisedBy")]
        public virtual string? RaisedBy { get; set; }
        [Column("ownedby")]
        [Display(Name = "OwnedBy")]
        public virtual string? OwnedBy { get; set; }
        [Column("pstk")]
        [Display(Name = "dmhelpStockReference")]
        public virtual string? dmhelpStockReference { get; set; }
        /// <summary>
        /// The decimal properties in this class carry no precision or scale attribute. The
        /// provider's default applies unless the model sets one elsewhere, which can round or
        /// reject values that exceed it.
        /// </summary>
        [Column("ijn")]
        [Display(Name = "JobNumber")]
        public virtual decimal? JobNumber { get; set; }
        /// <summary>
        /// A bool? has three states, true, false and null. A filter on Closed == false does not
        /// match rows where isclosed is NULL.
        /// </summary>
        [Column("isclosed")]
        [Display(Name = "Closed")]
        public virtual bool? Closed { get; set; }
        [Column("resolution")]
        [Display(Name = "CallResolution")]
        public virtual string? CallResolution { get; set; }
        /// <summary>
        /// The cudf columns are numbered 1 to 8, but cudf7 and cudf8 are declared later in the
        /// class. Column binding is by name, so this split has no effect on the mapping.
        /// </summary>
        [Column("cudf1")]
        [Display(Name = "dmhelpUserDefinedField1")]
        public virtual string? dmhelpUserDefinedField1 { get; set; }
        [Column("cudf2")]
        [Display(Name = "dmhelpUserDefinedField2")]
        public virtual string? dmhelpUserDefinedField2 { get; set; }
        [Column("cudf3")]
        [Display(Name = "dmhelpUserDefinedField3")]
        public virtual string? dmhelpUserDefinedField3 { get; set; }
        [Column("cudf4")]
        [Display(Name = "dmhelpUserDefinedField4")]
        public virtual string? dmhelpUserDefinedField4 { get; set; }
        [Column("cudf5")]
        [Display(Name = "dmhelpUserDefinedField5")]
        public virtual string? dmhelpUserDefinedField5 { get; set; }
        [Column("cudf6")]
        [Display(Name = "dmhelpUserDefinedField6")]
        public virtual string? dmhelpUserDefinedField6 { get; set; }
        /// <summary>
        /// A bare id column with no navigation property. EF Core's conventions alone infer no
        /// relationship from it. The same holds for the other *Id properties in this class.
        /// </summary>
        [Column("sprojid")]
        [Display(Name = "dmhelpSalesOpportunityId")]
        public virtual int? dmhelpSalesOpportunityId { get; set; }
        [Column("ownerid")]
        [Display(Name = "dmhelpOwnerId")]
        public virtual int? dmhelpOwnerId { get; set; }
        [Column("createdid")]
        [Display(Name = "dmhelpCreatedId")]
        public virtual int? dmhelpCreatedId { get; set; }
        [Column("servid")]
        [Display(Name = "dmhelpContractId")]
        public virtual int? dmhelpContractId { get; set; }
        [Column("keywords")]
        [Display(Name = "KnowledgeBaseKeywords")]
        public virtual string? KnowledgeBaseKeywords { get; set; }
        /// <summary>
        /// This is a free-text column mapped like the other string? properties. Its length is not
        /// limited by any attribute here.
        /// </summary>
        [Column("histtext")]
        [Display(Name = "dmhelpHistoryText")]
        public virtual string? dmhelpHistoryText { get; set; }
        [Column("cudf7")]
        [Display(Name = "dmhelpUserDefinedField7")]
        public virtual string? dmhelpUserDefinedField7 { get; set; }
        [Column("cudf8")]
        [Display(Name = "dmhelpUserDefinedField8")]
        public virtual string? dmhelpUserDefinedField8 { get; set; }
        /// <summary>
        /// These are twenty nullable bool columns, lsearch1 to lsearch20, mapped one to one by
        /// number. Each can be null as well as true or false.
        /// </summary>
        [Column("lsearch1")]
        [Display(Name = "dmhelpUserDefinedSearchField1")]
        public virtual bool? dmhelpUserDefinedSearchField1 { get; set; }
        [Column("lsearch2")]
        [Display(Name = "dmhelpUserDefinedSearchField2")]
        public virtual bool? dmhelpUserDefinedSearchField2 { get; set; }
        [Column("lsearch3")]
        [Display(Name = "dmhelpUserDefinedSearchField3")]
        public virtual bool? dmhelpUserDefinedSearchField3 { get; set; }
        [Column("lsearch4")]
        [Display(Name = "dmhelpUserDefinedSearchField4")]
        public virtual bool? dmhelpUserDefinedSearchField4 { get; set; }
        [Column("lsearch5")]
        [Display(Name = "dmhelpUserDefinedSearchField5")]
        public virtual bool? dmhelpUserDefinedSearchField5 { get; set; }
        [Column("lsearch6")]
        [Display(Name = "dmhelpUserDefinedSearchField6")]
        public virtual bool? dmhelpUserDefinedSearchField6 { get; set; }
        [Column("lsearch7")]
        [Display(Name = "dmhelpUserDefinedSearchField7")]
        public virtual bool? dmhelpUserDefinedSearchField7 { get; set; }
        [Column("lsearch8")]
        [Display(Name = "dmhelpUserDefinedSearchField8")]
        public virtual bool? dmhelpUserDefinedSearchField8 { get; set; }
        [Column("lsearch9")]
        [Display(Name = "dmhelpUserDefinedSearchField9")]
        public virtual bool? dmhelpUserDefinedSearchField9 { get; set; }
        [Column("lsearch10")]
        [Display(Name = "dmhelpUserDefinedSearchField10")]
        public virtual bool? dmhelpUserDefinedSearchField10 { get; set; }
        [Column("lsearch11")]
        [Display(Name = "dmhelpUserDefinedSearchField11")]
        public virtual bool? dmhelpUserDefinedSearchField11 { get; set; }
        [Column("lsearch12")]
        [Display(Name = "dmhelpUserDefinedSearchField12")]
        public virtual bool? dmhelpUserDefinedSearchField12 { get; set; }
        [Column("lsearch13")]
        [Display(Name = "dmhelpUserDefinedSearchField13")]
        public virtual bool? dmhelpUserDefinedSearchField13 { get; set; }
        [Column("lsearch14")]
        [Display(Name = "dmhelpUserDefinedSearchField14")]
        public virtual bool? dmhelpUserDefinedSearchField14 { get; set; }
        [Column("lsearch15")]
        [Display(Name = "dmhelpUserDefinedSearchField15")]
        public virtual bool? dmhelpUserDefinedSearchField15 { get; set; }
        [Column("lsearch16")]
        [Display(Name = "dmhelpUserDefinedSearchField16")]
        public virtual bool? dmhelpUserDefinedSearchField16 { get; set; }
        [Column("lsearch17")]
        [Display(Name = "dmhelpUserDefinedSearchField17")]
        public virtual bool? dmhelpUserDefinedSearchField17 { get; set; }
        [Column("lsearch18")]
        [Display(Name = "dmhelpUserDefinedSearchField18")]
        public virtual bool? dmhelpUserDefinedSearchField18 { get; set; }
        [Column("lsearch19")]
        [Display(Name = "dmhelpUserDefinedSearchField19")]
        public virtual bool? dmhelpUserDefinedSearchField19 { get; set; }
        [Column("lsearch20")]
        [Display(Name = "dmhelpUserDefinedSearchField20")]
        public virtual bool? dmhelpUserDefinedSearchField20 { get; set; }
        /// <summary>
        /// The decimal type differs from the short used by RecordStatus, so the two status columns
        /// cannot be compared or assigned to each other without a conversion.
        /// </summary>
        [Column("callstatus")]
        [Display(Name = "dmhelpStatus")]
        public virtual decimal? dmhelpStatus { get; set; }
        [Column("cost")]
        [Display(Name = "Cost")]
        public virtual decimal? Cost { get; set; }
        /// <summary>
        /// Five stages share one pattern: allocation, planning, travelling, working and completion.
        /// Each stage has a time column here, an owner id, a limit and an amber column below.
        /// </summary>
        [Column("alloctime")]
        [Display(Name = "AllocatedDateTime")]
        public virtual DateTime? AllocatedDateTime { get; set; }
        [Column("plantime")]
        [Display(Name = "PlannedDateTime")]
        public virtual DateTime? PlannedDateTime { get; set; }
        [Column("travtime")]
        [Display(Name = "TravellingDateTime")]
        public virtual DateTime? TravellingDateTime { get; set; }
        [Column("worktime")]
        [Display(Name = "WorkingDateTime")]
        public virtual DateTime? WorkingDateTime { get; set; }
        [Column("comptime")]
        [Display(Name = "CompletionDateTime")]
        public virtual DateTime? CompletionDateTime { get; set; }
        /// <summary>
        /// These are the owner ids for the five stages, in the same order as the time columns
        /// above: alloc, plan, trav, work and comp.
        /// </summary>
        [Column("allocownid")]
        [Display(Name = "AllocatedOwnerId")]
        public virtual int? AllocatedOwnerId { get; set; }
        [Column("planownid")]
        [Display(Name = "PlannedOwnerId")]
        public virtual int? PlannedOwnerId { get; set; }
        [Column("travownid")]
        [Display(Name = "TravellingOwnerId")]
        public virtual int? TravellingOwnerId { get; set; }
        [Column("workownid")]
        [Display(Name = "WorkingOwnerId")]
        public virtual int? WorkingOwnerId { get; set; }
        [Column("compownid")]
        [Display(Name = "CompletionOwnerId")]
        public virtual int? CompletionOwnerId { get; set; }
        /// <summary>
        /// The raise step has only a time and an owner id. It has no limit or amber column, unlike
        /// the five stages above.
        /// </summary>
        [Column("raisetime")]
        [Display(Name = "RaisedDateAndTime")]
        public virtual DateTime? RaisedDateAndTime { get; set; }
        [Column("raiseownid")]
        [Display(Name = "RaisedOwnerId")]
        public virtual int? RaisedOwnerId { get; set; }
        /// <summary>
        /// These are the limit columns for the five stages, declared in the same stage order as the
        /// time and owner id columns.
        /// </summary>
        [Column("alloclimit")]
        [Display(Name = "AllocatedLimit")]
        public virtual DateTime? AllocatedLimit { get; set; }
        [Column("planlimit")]
        [Display(Name = "PlannedLimit")]
        public virtual DateTime? PlannedLimit { get; set; }
        [Column("travlimit")]
        [Display(Name = "TravellingLimit")]
        public virtual DateTime? TravellingLimit { get; set; }
        [Column("worklimit")]
        [Display(Name = "WorkingLimit")]
        public virtual DateTime? WorkingLimit { get; set; }
        [Column("complimit")]
        [Display(Name = "CompletionLimit")]
        public virtual DateTime? CompletionLimit { get; set; }
        /// <summary>
        /// These are the amber columns for the five stages. They are nullable DateTime values, like
        /// the limits, and follow the same stage order.
        /// </summary>
        [Column("allocamber")]
        [Display(Name = "AllocatedAmber")]
        public virtual DateTime? AllocatedAmber { get; set; }
        [Column("planamber")]
        [Display(Name = "PlannedAmber")]
        public virtual DateTime? PlannedAmber { get; set; }
        [Column("travamber")]
        [Display(Name = "TravellingAmber")]
        public virtual DateTime? TravellingAmber { get; set; }
        [Column("workamber")]
        [Display(Name = "WorkingAmber")]
        public virtual DateTime? WorkingAmber { get; set; }
        [Column("compamber")]
        [Display(Name = "CompletionAmber")]
        public virtual DateTime? CompletionAmber { get; set; }
        /// <summary>
        /// PurchaseOrderReference maps porder, while PoNumber further down maps clientref. They are
        /// separate columns despite the similar names.
        /// </summary>
        [Column("porder")]
        [Display(Name = "PurchaseOrderReference")]
        public virtual string? PurchaseOrderReference { get; set; }
        [Column("sorder")]
        [Display(Name = "SalesOrderReference")]
        public virtual string? SalesOrderReference { get; set; }
        [Column("engineerid")]
        [Display(Name = "dmhelpEngineerId")]
        public virtual int? dmhelpEngineerId { get; set; }
        /// <summary>
        /// The four address lines and the postcode are separate nullable columns. Nothing here
        /// joins or checks them.
        /// </summary>
        [Column("helpadd1")]
        [Display(Name = "SiteAddressLine1")]
        public virtual string? SiteAddressLine1 { get; set; }
        [Column("helpadd2")]
        [Display(Name = "SiteAddressLine2")]
        public virtual string? SiteAddressLine2 { get; set; }
        [Column("helpadd3")]
        [Display(Name = "SiteAddressLine3")]
        public virtual string? SiteAddressLine3 { get; set; }
        [Column("helpadd4")]
        [Display(Name = "SiteAddressLine4")]
        public virtual string? SiteAddressLine4 { get; set; }
        [Column("helppcode")]
        [Display(Name = "SitePostcode")]
        public virtual string? SitePostcode { get; set; }
        /// <summary>
        /// Check1 to Check4 are declared together, and Check5 comes later in the class. All five
        /// are nullable bool columns bound by name.
        /// </summary>
        [Column("check1")]
        [Display(Name = "Check1")]
        public virtual bool? Check1 { get; set; }
        [Column("check2")]
        [Display(Name = "Check2")]
        public virtual bool? Check2 { get; set; }
        [Column("check3")]
        [Display(Name = "Check3")]
        public virtual bool? Check3 { get; set; }
        [Column("check4")]
        [Display(Name = "Check4")]
        public virtual bool? Check4 { get; set; }
        [Column("tempcont")]
        [Display(Name = "TemporaryContactTel")]
        public virtual string? TemporaryContactTel { get; set; }
        [Column("loggedid")]
        [Display(Name = "LoggedById")]
        public virtual int? LoggedById { get; set; }
        /// <summary>
        /// Despite the property name, this is a nullable decimal read from calltime, not a
        /// DateTime. Any conversion to a time happens outside this class.
        /// </summary>
        [Column("calltime")]
        [Display(Name = "dmhelpStartTime")]
        public virtual decimal? dmhelpStartTime { get; set; }
        [Column("calltype")]
        [Display(Name = "CallType")]
        public virtual string? CallType { get; set; }
        [Column("eregid")]
        [Display(Name = "EquipmentPrimaryId")]
        public virtual int? EquipmentPrimaryId { get; set; }
        [Column("faultcode1")]
        [Display(Name = "FaultCode")]
        public virtual string? FaultCode { get; set; }
        [Column("servarea")]
        [Display(Name = "dmhelpServiceArea")]
        public virtual string? dmhelpServiceArea { get; set; }
        /// <summary>
        /// The nullable decimal from servperiod follows the same precision rule as the other
        /// decimal columns.
        /// </summary>
        [Column("servperiod")]
        [Display(Name = "ContractPeriodNo")]
        public virtual decimal? ContractPeriodNo { get; set; }
        /// <summary>
        /// The Display name PoNumber maps the clientref column. Searches by purchase order may need
        /// to look at both this and PurchaseOrderReference.
        /// </summary>
        [Column("clientref")]
        [Display(Name = "PoNumber")]
        public virtual string? PoNumber { get; set; }
        [Column("resellerid")]
        [Display(Name = "dmhelpResellerId")]
        public virtual int? dmhelpResellerId { get; set; }
        [Column("lfreecall")]
        [Display(Name = "ContractInclusiveCall")]
        public virtual bool? ContractInclusiveCall { get; set; }
        /// <summary>
        /// FollowUpCallId and OriginalCallId are nullable ints with no navigation property. Any
        /// link between calls is resolved by querying on these values.
        /// </summary>
        [Column("follupid")]
        [Display(Name = "FollowUpCallId")]
        public virtual int? FollowUpCallId { get; set; }
        [Column("originid")]
        [Display(Name = "OriginalCallId")]
        public virtual int? OriginalCallId { get; set; }
        [Column("outcome")]
        [Display(Name = "Outcome")]
        public virtual string? Outcome { get; set; }
        /// <summary>
        /// OnHold is stored as a string, not a bool. Checks against it must compare text rather
        /// than test true or false.
        /// </summary>
        [Column("hold")]
        [Display(Name = "OnHold")]
        public virtual string? OnHold { get; set; }
        [Column("check5")]
        [Display(Name = "Check5")]
        public virtual bool? Check5 { get; set; }
        /// <summary>
        /// Four string costing columns, jjob, jphase, jccode and jline, come first. Then come a
        /// decimal line id and an int phase id from separate columns.
        /// </summary>
        [Column("jjob")]
        [Display(Name = "dmhelpCostingJob")]
        public virtual string? dmhelpCostingJob { get; set; }
        [Column("jphase")]
        [Display(Name = "dmhelpCostingPhase")]
        public virtual string? dmhelpCostingPhase { get; set; }
        [Column("jccode")]
        [Display(Name = "dmhelpCostingCostCode")]
        public virtual string? dmhelpCostingCostCode { get; set; }
        [Column("jline")]
        [Display(Name = "dmhelpCostingLine")]
        public virtual string? dmhelpCostingLine { get; set; }
        [Column("jid")]
        [Display(Name = "dmhelpCostingLineId")]
        public virtual decimal? dmhelpCostingLineId { get; set; }
        [Column("phaseid")]
        [Display(Name = "dmhelpProjectPhaseId")]
        public virtual int? dmhelpProjectPhaseId { get; set; }
        /// <summary>
        /// The column name is spelled priorty, not priority. Raw SQL must use this exact spelling,
        /// or it hits the dmhelpPriority column instead.
        /// </summary>
        [Column("priorty")]
        [Display(Name = "dmhelpBillingPriority")]
        public virtual string? dmhelpBillingPriority { get; set; }
        [Column("compdue")]
        [Display(Name = "CompletionDue")]
        public virtual DateTime? CompletionDue { get; set; }
        /// <summary>
        /// The dm_ columns are nullable strings mapped to dmhelp* properties. dm_job maps to
        /// dmhelpNominalDepartment and dm_analsys maps to dmhelpCostCentre, so the column and
        /// property names do not line up.
        /// </summary>
        [Column("dm_region")]
        [Display(Name = "dmhelpRegion")]
        public virtual string? dmhelpRegion { get; set; }
        [Column("dm_terrtry")]
        [Display(Name = "dmhelpTerritory")]
        public virtual string? dmhelpTerritory { get; set; }
        [Column("dm_desp")]
        [Display(Name = "dmhelpDespatchMethod")]
        public virtual string? dmhelpDespatchMethod { get; set; }
        [Column("dm_route")]
        [Display(Name = "dmhelpRoute")]
        public virtual string? dmhelpRoute { get; set; }
        [Column("dm_project")]
        [Display(Name = "dmhelpNominalProject")]
        public virtual string? dmhelpNominalProject { get; set; }
        [Column("dm_job")]
        [Display(Name = "dmhelpNominalDepartment")]
        public virtual string? dmhelpNominalDepartment { get; set; }
        [Column("dm_analsys")]
        [Display(Name = "dmhelpCostCentre")]
        public virtual string? dmhelpCostCentre { get; set; }
        [Column("slaprofile")]
        [Display(Name = "dmhelpSlaProfile")]
        public virtual string? dmhelpSlaProfile { get; set; }
        /// <summary>
        /// MaximumDateTimeToSchedule is a nullable DateTime. When it is null, no value is stored,
        /// and this class applies no default for it.
        /// </summary>
        [Column("maxsched")]
        [Display(Name = "MaximumDateTimeToSchedule")]
        public virtual DateTime? MaximumDateTimeToSchedule { get; set; }
        /// <summary>
        /// These two summary columns are stored apart from calldesc and resolution. Nothing in this
        /// class keeps a summary in step with its full text.
        /// </summary>
        [Column("cdsummary")]
        [Display(Name = "CallDescriptionSummary")]
        public virtual string? CallDescriptionSummary { get; set; }
        [Column("rssummary")]
        [Display(Name = "ResolutionSummary")]
        public virtual string? ResolutionSummary { get; set; }
    }
}
