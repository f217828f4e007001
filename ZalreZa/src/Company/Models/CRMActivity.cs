/*
 * Maps one row of the dmactiv table to an Entity Framework Core entity. Each scalar property is
 * bound to a column by its [Column] attribute and carries a [Display] name equal to the property
 * name. ActivityID is the key that EF Core uses to find, update and delete a row. Value-type
 * properties without a ? need a non-NULL value in the database, while the nullable ones accept
 * NULL. Four navigation properties at the end stay empty until EF Core loads the related rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key named in [PrimaryKey] and the [Key] attribute on ActivityID both point EF Core at
    /// the same single column. The compiler does not check the string, so renaming ActivityID means
    /// editing the string here too, or the two will disagree.
    /// </summary>
    [Table("dmactiv")]
    [PrimaryKey("ActivityID")]
    public class CRMActivity
    {
        /// <summary>
        /// RecordId maps the id column but is not the key, so these attributes give EF Core no
        /// reason to treat it as database-generated. On insert it writes whatever the property
        /// holds, which is 0 for a new object that never set it.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a NULL in datecreated makes EF Core throw when it
        /// reads the row. A new object that leaves it unset is saved as DateTime.MinValue. The same
        /// holds for datemodified below.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordStatus is a non-nullable short, so every row read through this entity needs a
        /// value in the state column.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Because this is a single int key, EF Core's convention marks it as generated on add.
        /// Adding an entity with ActivityID 0 leaves the number to the database and copies the
        /// generated value back after SaveChanges. A non-zero value set before adding is sent as
        /// given.
        /// </summary>
        [Column("activid")]
        [Display(Name = "ActivityID")]
        [Key]
        public virtual int ActivityID { get; set; }
        /// <summary>
        /// The start is held in two columns, a date here and a decimal in StartTime, so code that
        /// filters or sorts by start has to use the pair together.
        /// </summary>
        [Column("startdate")]
        [Display(Name = "StartDate")]
        public virtual DateTime StartDate { get; set; }
        [Column("starttime")]
        [Display(Name = "StartTime")]
        public virtual decimal StartTime { get; set; }
        /// <summary>
        /// PlannedDuration and ActualDuration (the timetaken column) are separate nullable
        /// decimals. A missing value reads as null, not 0, so sums over either need a null check or
        /// a default.
        /// </summary>
        [Column("duration")]
        [Display(Name = "PlannedDuration")]
        public virtual decimal? PlannedDuration { get; set; }
        [Column("allday")]
        [Display(Name = "IsFullDayEvent")]
        public virtual bool? IsFullDayEvent { get; set; }
        [Column("subject")]
        [Display(Name = "Subject")]
        public virtual string Subject { get; set; }
        [Column("location")]
        [Display(Name = "Location")]
        public virtual string Location { get; set; }
        [Column("activnotes")]
        [Display(Name = "NotesPlainText")]
        public virtual string NotesPlainText { get; set; }
        /// <summary>
        /// IsReminder and ReminderMinutes are independent nullable columns, and nothing in this
        /// class links them. A row can therefore hold minutes while the flag is false or null.
        /// </summary>
        [Column("reminder")]
        [Display(Name = "IsReminder")]
        public virtual bool? IsReminder { get; set; }
        [Column("remindmins")]
        [Display(Name = "ReminderMinutes")]
        public virtual decimal? ReminderMinutes { get; set; }
        [Column("activtype")]
        [Display(Name = "ActivityTypeCode")]
        public virtual string ActivityTypeCode { get; set; }
        /// <summary>
        /// OwnerID is non-nullable, unlike every other int ID column here apart from RecordId and
        /// ActivityID. A row with a NULL ownerid cannot be read through this entity, and a new
        /// object left unset saves 0.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "OwnerID")]
        public virtual int OwnerID { get; set; }
        [Column("createdid")]
        [Display(Name = "CreatedID")]
        public virtual int? CreatedID { get; set; }
        /// <summary>
        /// CreatedOn and ChangedOn are nullable columns separate from datecreated and datemodified.
        /// Nothing here keeps the two pairs in agreement, so each one has to be set on its own.
        /// </summary>
        [Column("createdon")]
        [Display(Name = "CreatedOn")]
        public virtual DateTime? CreatedOn { get; set; }
        [Column("changedon")]
        [Display(Name = "ChangedOn")]
        public virtual DateTime? ChangedOn { get; set; }
        [Column("groupid")]
        [Display(Name = "ContactGroupID")]
        public virtual int? ContactGroupID { get; set; }
        [Column("helpid")]
        [Display(Name = "HelpdeskID")]
        public virtual int? HelpdeskID { get; set; }
        [Column("priority")]
        [Display(Name = "Priority")]
        public virtual string Priority { get; set; }
        [Column("isprivate")]
        [Display(Name = "IsPrivateActivity")]
        public virtual bool? IsPrivateActivity { get; set; }
        [Column("iscleared")]
        [Display(Name = "IsCleared")]
        public virtual bool? IsCleared { get; set; }
        [Column("result")]
        [Display(Name = "OutcomeCode")]
        public virtual string OutcomeCode { get; set; }
        [Column("activcolor")]
        [Display(Name = "ActivityColour")]
        public virtual decimal? ActivityColour { get; set; }
        [Column("sendemail")]
        [Display(Name = "IsEmailParticipants")]
        public virtual bool? IsEmailParticipants { get; set; }
        /// <summary>
        /// The recurrence columns, from Frequency through IsOccursOnSunday, are all nullable. A row
        /// can leave every one of them NULL without breaking the mapping.
        /// </summary>
        [Column("frequency")]
        [Display(Name = "Frequency")]
        public virtual decimal? Frequency { get; set; }
        /// <summary>
        /// This property is bound to a column whose name begins with _Calculation and is read like
        /// any other string. Unless EF Core is configured to treat it as computed, it is also
        /// included in INSERT and UPDATE statements, so the mapped table or view must accept writes
        /// to this name.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmactiv_FrequencyDisplayText")]
        [Display(Name = "FrequencyDisplayText")]
        public virtual string FrequencyDisplayText { get; set; }
        [Column("every")]
        [Display(Name = "OccursEvery")]
        public virtual decimal? OccursEvery { get; set; }
        [Column("dateuntil")]
        [Display(Name = "UntilDate")]
        public virtual DateTime? UntilDate { get; set; }
        [Column("yearuntil")]
        [Display(Name = "UntilYear")]
        public virtual decimal? UntilYear { get; set; }
        /// <summary>
        /// The five position flags (first to last) and the seven weekday flags after them are
        /// independent bool? columns. Any combination can be stored, including all true or all
        /// null.
        /// </summary>
        [Column("repfirst")]
        [Display(Name = "IsRepeatFirst")]
        public virtual bool? IsRepeatFirst { get; set; }
        [Column("repsecond")]
        [Display(Name = "IsRepeatSecond")]
        public virtual bool? IsRepeatSecond { get; set; }
        [Column("repthird")]
        [Display(Name = "IsRepeatThird")]
        public virtual bool? IsRepeatThird { get; set; }
        [Column("repfourth")]
        [Display(Name = "IsRepeatFourth")]
        public virtual bool? IsRepeatFourth { get; set; }
        [Column("replast")]
        [Display(Name = "IsRepeatLast")]
        public virtual bool? IsRepeatLast { get; set; }
        [Column("occmon")]
        [Display(Name = "IsOccursOnMonday")]
        public virtual bool? IsOccursOnMonday { get; set; }
        [Column("occtue")]
        [Display(Name = "IsOccursOnTuesday")]
        public virtual bool? IsOccursOnTuesday { get; set; }
        [Column("occwed")]
        [Display(Name = "IsOccursOnWednesday")]
        public virtual bool? IsOccursOnWednesday { get; set; }
        [Column("occthur")]
        [Display(Name = "IsOccursOnThursday")]
        public virtual bool? IsOccursOnThursday { get; set; }
        [Column("occfri")]
        [Display(Name = "IsOccursOnFriday")]
        public virtual bool? IsOccursOnFriday { get; set; }
        [Column("occsat")]
        [Display(Name = "IsOccursOnSaturday")]
        public virtual bool? IsOccursOnSaturday { get; set; }
        [Column("occsun")]
        [Display(Name = "IsOccursOnSunday")]
        public virtual bool? IsOccursOnSunday { get; set; }
        [Column("sprojid")]
        [Display(Name = "SalesProjectID")]
        public virtual int? SalesProjectID { get; set; }
        [Column("servid")]
        [Display(Name = "ServiceContractID")]
        public virtual int? ServiceContractID { get; set; }
        [Column("clearedid")]
        [Display(Name = "ClearedByID")]
        public virtual int? ClearedByID { get; set; }
        [Column("clearedon")]
        [Display(Name = "ClearedOn")]
        public virtual DateTime? ClearedOn { get; set; }
        [Column("cleareddet")]
        [Display(Name = "ClearedNotes")]
        public virtual string ClearedNotes { get; set; }
        [Column("ctstoreid")]
        [Display(Name = "OutlookStoreID")]
        public virtual string OutlookStoreID { get; set; }
        [Column("ctentryid")]
        [Display(Name = "OutlookEntryID")]
        public virtual string OutlookEntryID { get; set; }
        [Column("nemailopt")]
        [Display(Name = "Nemailopt")]
        public virtual decimal? Nemailopt { get; set; }
        /// <summary>
        /// This uses the same _Calculation mapping as FrequencyDisplayText and sits next to the
        /// decimal Nemailopt column. It is written on save unless configured otherwise.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmactiv_SendEmailOptionDisplayText")]
        [Display(Name = "SendEmailOptionDisplayText")]
        public virtual string SendEmailOptionDisplayText { get; set; }
        [Column("timetaken")]
        [Display(Name = "ActualDuration")]
        public virtual decimal? ActualDuration { get; set; }
        [Column("cost")]
        [Display(Name = "ActualCost")]
        public virtual decimal? ActualCost { get; set; }
        [Column("histtext")]
        [Display(Name = "HistoryText")]
        public virtual string HistoryText { get; set; }
        [Column("recurnow")]
        [Display(Name = "Recurnow")]
        public virtual bool? Recurnow { get; set; }
        /// <summary>
        /// PreviousRecurringActivityID and PreviousActivityInSeriesID are plain int? values with no
        /// navigation property of their own. Following them takes a separate query on ActivityID.
        /// </summary>
        [Column("recurid")]
        [Display(Name = "PreviousRecurringActivityID")]
        public virtual int? PreviousRecurringActivityID { get; set; }
        [Column("seriesid")]
        [Display(Name = "PreviousActivityInSeriesID")]
        public virtual int? PreviousActivityInSeriesID { get; set; }
        [Column("stockin")]
        [Display(Name = "StockReferenceInwards")]
        public virtual string StockReferenceInwards { get; set; }
        [Column("callstatus")]
        [Display(Name = "CallStatus")]
        public virtual decimal? CallStatus { get; set; }
        /// <summary>
        /// This is again the _Calculation pattern, paired with the decimal CallStatus column above
        /// it.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmactiv_CallStatusDisplayText")]
        [Display(Name = "CallStatusDisplayText")]
        public virtual string CallStatusDisplayText { get; set; }
        /// <summary>
        /// IsCharged and IsFreeOfCharge are independent bool? columns. The class does not stop both
        /// being true, or both being null.
        /// </summary>
        [Column("lcharged")]
        [Display(Name = "IsCharged")]
        public virtual bool? IsCharged { get; set; }
        [Column("lfoc")]
        [Display(Name = "IsFreeOfCharge")]
        public virtual bool? IsFreeOfCharge { get; set; }
        [Column("document")]
        [Display(Name = "DocumentReference")]
        public virtual string DocumentReference { get; set; }
        [Column("charge")]
        [Display(Name = "ChargeValue")]
        public virtual decimal? ChargeValue { get; set; }
        /// <summary>
        /// The billing-related ID columns, such as FOCAuthorisedID and BillingProcessedID, are int?
        /// with no navigation properties. A NULL means no value is stored, and looking the value up
        /// needs its own query.
        /// </summary>
        [Column("focauthid")]
        [Display(Name = "FOCAuthorisedID")]
        public virtual int? FOCAuthorisedID { get; set; }
        [Column("billnote")]
        [Display(Name = "BillingNote")]
        public virtual string BillingNote { get; set; }
        [Column("billdate")]
        [Display(Name = "BilledOn")]
        public virtual DateTime? BilledOn { get; set; }
        [Column("billedby")]
        [Display(Name = "BillingProcessedID")]
        public virtual int? BillingProcessedID { get; set; }
        [Column("linvonhold")]
        [Display(Name = "IsBillingOnHold")]
        public virtual bool? IsBillingOnHold { get; set; }
        [Column("stockout")]
        [Display(Name = "StockReferenceOutwards")]
        public virtual string StockReferenceOutwards { get; set; }
        [Column("stkinqty")]
        [Display(Name = "StockInwardQuantity")]
        public virtual decimal? StockInwardQuantity { get; set; }
        [Column("stkoutqty")]
        [Display(Name = "StockOutwardQuantity")]
        public virtual decimal? StockOutwardQuantity { get; set; }
        [Column("stockref")]
        [Display(Name = "StockReferenceActivity")]
        public virtual string StockReferenceActivity { get; set; }
        [Column("docketno")]
        [Display(Name = "WorksheetDocketNo")]
        public virtual string WorksheetDocketNo { get; set; }
        [Column("servperiod")]
        [Display(Name = "ContractPeriodNumber")]
        public virtual decimal? ContractPeriodNumber { get; set; }
        [Column("eregid")]
        [Display(Name = "EquipmentID")]
        public virtual int? EquipmentID { get; set; }
        [Column("billcode")]
        [Display(Name = "BillingReasonCode")]
        public virtual string BillingReasonCode { get; set; }
        [Column("quantity")]
        [Display(Name = "Quantity")]
        public virtual decimal? Quantity { get; set; }
        [Column("quotereq")]
        [Display(Name = "IsQuoteRequired")]
        public virtual bool? IsQuoteRequired { get; set; }
        [Column("noteid")]
        [Display(Name = "NoteID")]
        public virtual int? NoteID { get; set; }
        [Column("follupid")]
        [Display(Name = "FollowupActivityID")]
        public virtual int? FollowupActivityID { get; set; }
        [Column("docpath")]
        [Display(Name = "DocumentPath")]
        public virtual string DocumentPath { get; set; }
        [Column("lhistory")]
        [Display(Name = "IsActivityAddedAsHistory")]
        public virtual bool? IsActivityAddedAsHistory { get; set; }
        [Column("activrtf")]
        [Display(Name = "NotesRtfText")]
        public virtual string NotesRtfText { get; set; }
        [Column("contid")]
        [Display(Name = "ContactID")]
        public virtual int? ContactID { get; set; }
        /// <summary>
        /// This column is typed int?, not bool?, so it holds whatever integer the column contains.
        /// Values other than 0 and 1 come through unchanged.
        /// </summary>
        [Column("payroll")]
        [Display(Name = "IsPayrollTransfer")]
        public virtual int? IsPayrollTransfer { get; set; }
        [Column("lrepaid")]
        [Display(Name = "IsRepaidExpense")]
        public virtual bool? IsRepaidExpense { get; set; }
        [Column("repayref")]
        [Display(Name = "RepaymentReference")]
        public virtual string RepaymentReference { get; set; }
        [Column("repaydate")]
        [Display(Name = "RepaymentDate")]
        public virtual DateTime? RepaymentDate { get; set; }
        [Column("repayby")]
        [Display(Name = "RepaidByID")]
        public virtual int? RepaidByID { get; set; }
        [Column("lissue")]
        [Display(Name = "IsStockIssued")]
        public virtual bool? IsStockIssued { get; set; }
        [Column("issueby")]
        [Display(Name = "StockIssuedByID")]
        public virtual int? StockIssuedByID { get; set; }
        [Column("lreturn")]
        [Display(Name = "IsStockReturned")]
        public virtual bool? IsStockReturned { get; set; }
        [Column("returnby")]
        [Display(Name = "StockReturnedByID")]
        public virtual int? StockReturnedByID { get; set; }
        /// <summary>
        /// The JobCosting and Revenue groups each hold a job, phase, cost and line code plus a
        /// decimal line ID. The two sets are separate columns and can refer to different lines.
        /// </summary>
        [Column("jjob")]
        [Display(Name = "JobCostingJobCode")]
        public virtual string JobCostingJobCode { get; set; }
        [Column("jphase")]
        [Display(Name = "JobCostingPhaseCode")]
        public virtual string JobCostingPhaseCode { get; set; }
        [Column("jccode")]
        [Display(Name = "JobCostingCostCode")]
        public virtual string JobCostingCostCode { get; set; }
        [Column("jline")]
        [Display(Name = "JobCostingLineCode")]
        public virtual string JobCostingLineCode { get; set; }
        /// <summary>
        /// JobCostingLineID is decimal?, as are StockIssueTransactionID, StockReturnTransactionID
        /// and RevenueLineID. Comparing or joining them with int IDs needs an explicit conversion.
        /// </summary>
        [Column("jid")]
        [Display(Name = "JobCostingLineID")]
        public virtual decimal? JobCostingLineID { get; set; }
        [Column("lcosted")]
        [Display(Name = "IsPostedToJobCosting")]
        public virtual bool? IsPostedToJobCosting { get; set; }
        [Column("costedby")]
        [Display(Name = "CostedByID")]
        public virtual int? CostedByID { get; set; }
        [Column("issuewh")]
        [Display(Name = "IssueWarehouseCode")]
        public virtual string IssueWarehouseCode { get; set; }
        [Column("returnwh")]
        [Display(Name = "ReturnWarehouseCode")]
        public virtual string ReturnWarehouseCode { get; set; }
        [Column("sanalysis")]
        [Display(Name = "BillingSalesCode")]
        public virtual string BillingSalesCode { get; set; }
        [Column("vatcode")]
        [Display(Name = "BillingVatCode")]
        public virtual string BillingVatCode { get; set; }
        [Column("phaseid")]
        [Display(Name = "ProjectPhaseId")]
        public virtual int? ProjectPhaseId { get; set; }
        [Column("lcredit")]
        [Display(Name = "CreditedCharge")]
        public virtual bool? CreditedCharge { get; set; }
        [Column("issueid")]
        [Display(Name = "StockIssueTransactionID")]
        public virtual decimal? StockIssueTransactionID { get; set; }
        [Column("returnid")]
        [Display(Name = "StockReturnTransactionID")]
        public virtual decimal? StockReturnTransactionID { get; set; }
        [Column("repaynote")]
        [Display(Name = "RepaymentNote")]
        public virtual string RepaymentNote { get; set; }
        [Column("lcosting")]
        [Display(Name = "IsCostingAnalysis")]
        public virtual bool? IsCostingAnalysis { get; set; }
        [Column("lrevenue")]
        [Display(Name = "IsRevenueAnalysis")]
        public virtual bool? IsRevenueAnalysis { get; set; }
        [Column("rjob")]
        [Display(Name = "RevenueJobCode")]
        public virtual string RevenueJobCode { get; set; }
        [Column("rphase")]
        [Display(Name = "RevenuePhaseCode")]
        public virtual string RevenuePhaseCode { get; set; }
        [Column("rccode")]
        [Display(Name = "RevenueCostCode")]
        public virtual string RevenueCostCode { get; set; }
        [Column("rline")]
        [Display(Name = "RevenueLineCode")]
        public virtual string RevenueLineCode { get; set; }
        [Column("rid")]
        [Display(Name = "RevenueLineID")]
        public virtual decimal? RevenueLineID { get; set; }
        /// <summary>
        /// ForeignCurrencyCode, Rate, Decimals and Charge are stored beside ChargeValue, and no
        /// property here derives one from another. Code that changes a charge must write each of
        /// these columns itself.
        /// </summary>
        [Column("fcurr")]
        [Display(Name = "ForeignCurrencyCode")]
        public virtual string ForeignCurrencyCode { get; set; }
        [Column("fcrate")]
        [Display(Name = "ForeignCurrencyRate")]
        public virtual decimal? ForeignCurrencyRate { get; set; }
        [Column("fcdec")]
        [Display(Name = "ForeignCurrencyDecimals")]
        public virtual decimal? ForeignCurrencyDecimals { get; set; }
        [Column("fccharge")]
        [Display(Name = "ForeignCurrencyCharge")]
        public virtual decimal? ForeignCurrencyCharge { get; set; }
        /// <summary>
        /// UnitPrice, UnitCost and Quantity are separate nullable decimals with no total property.
        /// Any total is worked out by the caller, who must handle a null in any of the three.
        /// </summary>
        [Column("unitprice")]
        [Display(Name = "UnitPrice")]
        public virtual decimal? UnitPrice { get; set; }
        [Column("unitcost")]
        [Display(Name = "UnitCost")]
        public virtual decimal? UnitCost { get; set; }
        [Column("lposted")]
        [Display(Name = "IsPostedThroughWorksheetEntry")]
        public virtual bool? IsPostedThroughWorksheetEntry { get; set; }
        [Column("n_msgid")]
        [Display(Name = "NotificationMessageID")]
        public virtual string NotificationMessageID { get; set; }
        /// <summary>
        /// This collection has no initializer, so on a new CRMActivity it is null until EF Core
        /// loads it or code assigns one. Adding an item first needs something like new
        /// List&lt;CRMContactActivity&gt;(). As with every property here it is virtual, which lets
        /// EF Core lazy-loading or change-tracking proxies override it when those proxies are
        /// turned on.
        /// </summary>
        public virtual ICollection<CRMContactActivity> CRMContactActivities { get; set; }
        /// <summary>
        /// These reference navigations have no [ForeignKey] attribute, so EF Core decides which
        /// columns link them through its conventions or fluent configuration. They stay null unless
        /// loaded with Include, by lazy loading, or by fix-up from entities already tracked in the
        /// same context.
        /// </summary>
        public virtual CRMActivityType CRMActivityType { get; set; }
        public virtual CRMActivityResult CRMActivityResult { get; set; }
        public virtual CRMSalesProject CRMSalesProject { get; set; }
    }
}
