/*
 * Maps six database tables to Entity Framework Core entity classes, each table named by [Table]
 * and each column by [Column], with [Display] names equal to the property names. Every class
 * carries the same id, datecreated, datemodified and state columns, and each names its key twice,
 * in the class-level PrimaryKey attribute and in [Key] on that same property. The company
 * category's key is its string code column, so its id column there is an ordinary value. Every
 * member is virtual, which EF Core's lazy-loading and change-tracking proxies require.
 * Non-nullable int, short and DateTime columns throw on materialization if the database returns
 * NULL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
	// dmnotes
	[Table("dmnotes")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
	public class CRMNote
	{
		// id (Primary key)
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; } // id (Primary key)

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// noteid
		[Column("noteid")]
		[Display(Name = "NoteID")]
		public virtual int NoteID { get; set; } // noteid

		// contid
		[Column("contid")]
		[Display(Name = "ContactID")]
		public virtual int ContactID { get; set; } // contid

		// groupid
		[Column("groupid")]
		[Display(Name = "ContactGroupID")]
		public virtual int? ContactGroupID { get; set; } // groupid

		// ownerid
		[Column("ownerid")]
		[Display(Name = "OwnerID")]
		public virtual int OwnerID { get; set; } // ownerid

		// notedate
		[Column("notedate")]
		[Display(Name = "NoteDate")]
		public virtual DateTime NoteDate { get; set; } // notedate

		// notetime
		[Column("notetime")]
		[Display(Name = "NoteTime")]
		public virtual string NoteTime { get; set; } // notetime

		// notetext
		[Column("notetext")]
		[Display(Name = "NoteText")]
		public virtual string NoteText { get; set; } // notetext

		// createdid
		[Column("createdid")]
		[Display(Name = "CreatedID")]
		public virtual int? CreatedID { get; set; } // createdid

		// createdon
		[Column("createdon")]
		[Display(Name = "CreatedOn")]
		public virtual DateTime? CreatedOn { get; set; } // createdon

		// changedon
		[Column("changedon")]
		[Display(Name = "ChangedOn")]
		public virtual DateTime? ChangedOn { get; set; } // changedon

		// notetype
		[Column("notetype")]
		[Display(Name = "NoteHistoryType")]
		public virtual string NoteHistoryType { get; set; } // notetype

		// docpath
		[Column("docpath")]
		[Display(Name = "Attachment")]
		public virtual string Attachment { get; set; } // docpath

		// activtype
		[Column("activtype")]
		[Display(Name = "ActivityType")]
		public virtual string ActivityType { get; set; } // activtype

		// result
		[Column("result")]
		[Display(Name = "Result")]
		public virtual string Result { get; set; } // result

		// subject
		[Column("subject")]
		[Display(Name = "Subject")]
		public virtual string Subject { get; set; } // subject

		// activid
		[Column("activid")]
		[Display(Name = "ActivityID")]
		public virtual int? ActivityID { get; set; } // activid

		// duration
		[Column("duration")]
		[Display(Name = "Duration")]
		public virtual decimal? Duration { get; set; } // duration

		// sprojid
		[Column("sprojid")]
		[Display(Name = "SalesProjectID")]
		public virtual int? SalesProjectID { get; set; } // sprojid

		// helpid
		[Column("helpid")]
		[Display(Name = "HelpdeskID")]
		public virtual int? HelpdeskID { get; set; } // helpid

		// servid
		[Column("servid")]
		[Display(Name = "ServiceContractID")]
		public virtual int? ServiceContractID { get; set; } // servid

		// eregid
		[Column("eregid")]
		[Display(Name = "EquipmentID")]
		public virtual int? EquipmentID { get; set; } // eregid

		// histtext
		[Column("histtext")]
		[Display(Name = "HistoryText")]
		public virtual string HistoryText { get; set; } // histtext

		// cstoreid
		[Column("cstoreid")]
		[Display(Name = "OutlookStoreID")]
		public virtual string OutlookStoreID { get; set; } // cstoreid

		// centryid
		[Column("centryid")]
		[Display(Name = "OutlookEntryId")]
		public virtual string OutlookEntryId { get; set; } // centryid

		// stockref
		[Column("stockref")]
		[Display(Name = "StockReference")]
		public virtual string StockReference { get; set; } // stockref

		// cost
		[Column("cost")]
		[Display(Name = "CostNotUsed")]
		public virtual decimal? CostNotUsed { get; set; } // cost

		// servperiod
		[Column("servperiod")]
		[Display(Name = "ContractPeriod")]
		public virtual decimal? ContractPeriod { get; set; } // servperiod

		// mmtemplate
		[Column("mmtemplate")]
		[Display(Name = "MailMergeTemplateCode")]
		public virtual string MailMergeTemplateCode { get; set; } // mmtemplate

		/// <summary>
		/// Reference navigation from a note to one contact. No [ForeignKey] attribute ties it to
		/// ContactID, and EF Core's name conventions would look for a property such as CRMContactId
		/// rather than ContactID, so the pairing comes from model configuration or a shadow key.
		/// Without lazy-loading proxies it stays null after a query unless that query uses Include
		/// or the contact is already tracked by the same context.
		/// </summary>
		public virtual CRMContact CRMContact { get; set; }

		/// <summary>
		/// Reference navigation from a note to one sales project. As with the contact, nothing here
		/// links it to SalesProjectID by attribute or by convention name. SalesProjectID is
		/// nullable, so a note may have no project, and this property is then null even when
		/// loaded.
		/// </summary>
		public virtual CRMSalesProject CRMSalesProject { get; set; }

		/// <summary>
		/// Reference navigation from a note to one mail merge template. MailMergeTemplateCode is a
		/// string column, so any relationship to a template must be keyed on a string principal
		/// key, not on an int id. Setting this property on a tracked note and saving lets EF Core
		/// write the principal's key into whichever foreign key the model maps it to.
		/// </summary>
		public virtual CRMMailMergeTemplate CRMMailMergeTemplate { get; set; }
	}

	// dmothcat
	[Table("dmothcat")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("CompanyCategoryCode")]
	public class CRMCompanyCategory
	{
		// id
		[Column("id")]
		[Display(Name = "RecordId")]
		public virtual int RecordId { get; set; } // id

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// code (Primary key)
		[Column("code")]
		[Display(Name = "CompanyCategoryCode")]
		[Key]
		public virtual string CompanyCategoryCode { get; set; } // code (Primary key)

		// descript
		[Column("descript")]
		[Display(Name = "CompanyCategoryDescription")]
		public virtual string CompanyCategoryDescription { get; set; } // descript

		// Reverse navigation

		public virtual ICollection<CRMCompany> CRMCompanies { get ; set; }
	}

	// dmoview
	[Table("dmoview")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
	public class CRMOpportunityView
	{
		// id (Primary key)
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; } // id (Primary key)

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// op_code
		[Column("op_code")]
		[Display(Name = "OpCode")]
		public virtual string OpCode { get; set; } // op_code

		// op_name
		[Column("op_name")]
		[Display(Name = "OpName")]
		public virtual string OpName { get; set; } // op_name

		// op_sysview
		[Column("op_sysview")]
		[Display(Name = "IsSystemView")]
		public virtual bool? IsSystemView { get; set; } // op_sysview

		// op_lvl1
		[Column("op_lvl1")]
		[Display(Name = "Level1")]
		public virtual string Level1 { get; set; } // op_lvl1

		// op_lvl2
		[Column("op_lvl2")]
		[Display(Name = "Level2")]
		public virtual string Level2 { get; set; } // op_lvl2

		// op_lvl3
		[Column("op_lvl3")]
		[Display(Name = "Level3")]
		public virtual string Level3 { get; set; } // op_lvl3

		// op_lvl4
		[Column("op_lvl4")]
		[Display(Name = "Level4")]
		public virtual string Level4 { get; set; } // op_lvl4

		// op_lvl5
		[Column("op_lvl5")]
		[Display(Name = "Level5")]
		public virtual string Level5 { get; set; } // op_lvl5

		// op_lvl6
		[Column("op_lvl6")]
		[Display(Name = "Level6")]
		public virtual string Level6 { get; set; } // op_lvl6

		// op_default
		[Column("op_default")]
		[Display(Name = "IsDefault")]
		public virtual bool? IsDefault { get; set; } // op_default
	}

	// dmperitem
	[Table("dmperitem")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
	public class ZaltatoServicePeriodLink
	{
		// id (Primary key)
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; } // id (Primary key)

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// peritemid
		[Column("peritemid")]
		[Display(Name = "dmperitemItem")]
		public virtual int? dmperitemItem { get; set; } // peritemid

		// servperid
		[Column("servperid")]
		[Display(Name = "ServicePeriodId")]
		public virtual int? ServicePeriodId { get; set; } // servperid

		// servitemid
		[Column("servitemid")]
		[Display(Name = "ServiceItemId")]
		public virtual int? ServiceItemId { get; set; } // servitemid

		// invref
		[Column("invref")]
		[Display(Name = "dmperitemInvoiceReference")]
		public virtual string dmperitemInvoiceReference { get; set; } // invref

		// crref
		[Column("crref")]
		[Display(Name = "CreditReference")]
		public virtual string CreditReference { get; set; } // crref

		// value
		[Column("value")]
		[Display(Name = "Value")]
		public virtual decimal? Value { get; set; } // value

		// billedby
		[Column("billedby")]
		[Display(Name = "BilledBy")]
		public virtual int? BilledBy { get; set; } // billedby

		// billnote
		[Column("billnote")]
		[Display(Name = "dmperitemBillingNote")]
		public virtual string dmperitemBillingNote { get; set; } // billnote

		// billdate
		[Column("billdate")]
		[Display(Name = "BillingDate")]
		public virtual DateTime? BillingDate { get; set; } // billdate

		// fcurr
		[Column("fcurr")]
		[Display(Name = "dmperitemForeignCurrencyCode")]
		public virtual string dmperitemForeignCurrencyCode { get; set; } // fcurr

		// fcrate
		[Column("fcrate")]
		[Display(Name = "dmperitemForeignCurrencyRate")]
		public virtual decimal? dmperitemForeignCurrencyRate { get; set; } // fcrate

		// fcdec
		[Column("fcdec")]
		[Display(Name = "dmperitemForeignCurrencyDecimals")]
		public virtual decimal? dmperitemForeignCurrencyDecimals { get; set; } // fcdec

		// fcvalue
		[Column("fcvalue")]
		[Display(Name = "ForeignCurrencyValue")]
		public virtual decimal? ForeignCurrencyValue { get; set; } // fcvalue

		// invdesc
		[Column("invdesc")]
		[Display(Name = "InvoiceDescription")]
		public virtual string InvoiceDescription { get; set; } // invdesc

		// sanalysis
		[Column("sanalysis")]
		[Display(Name = "dmperitemSalesAnalysisCode")]
		public virtual string dmperitemSalesAnalysisCode { get; set; } // sanalysis
	}

	// dmphase
	[Table("dmphase")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
	public class ZaltatoProjectPhase
	{
		// id (Primary key)
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; } // id (Primary key)

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// phaseid
		[Column("phaseid")]
		[Display(Name = "dmphaseItem")]
		public virtual int? dmphaseItem { get; set; } // phaseid

		// phasedesc
		[Column("phasedesc")]
		[Display(Name = "dmphasePhaseDescription")]
		public virtual string dmphasePhaseDescription { get; set; } // phasedesc

		// startdate
		[Column("startdate")]
		[Display(Name = "dmphaseStartDate")]
		public virtual DateTime? dmphaseStartDate { get; set; } // startdate

		// plancomp
		[Column("plancomp")]
		[Display(Name = "PlannedCompletion")]
		public virtual DateTime? PlannedCompletion { get; set; } // plancomp

		// actcomp
		[Column("actcomp")]
		[Display(Name = "ActualCompletion")]
		public virtual DateTime? ActualCompletion { get; set; } // actcomp

		// lcomplete
		[Column("lcomplete")]
		[Display(Name = "Complete")]
		public virtual bool? Complete { get; set; } // lcomplete

		// budget
		[Column("budget")]
		[Display(Name = "Budget")]
		public virtual decimal? Budget { get; set; } // budget

		// percentage
		[Column("percentage")]
		[Display(Name = "PercentageComplete")]
		public virtual decimal? PercentageComplete { get; set; } // percentage

		// jjob
		[Column("jjob")]
		[Display(Name = "dmphaseCostingJob")]
		public virtual string dmphaseCostingJob { get; set; } // jjob

		// jphase
		[Column("jphase")]
		[Display(Name = "dmphaseCostingPhase")]
		public virtual string dmphaseCostingPhase { get; set; } // jphase

		// jccode
		[Column("jccode")]
		[Display(Name = "dmphaseCostingCostCode")]
		public virtual string dmphaseCostingCostCode { get; set; } // jccode

		// jline
		[Column("jline")]
		[Display(Name = "dmphaseCostingLine")]
		public virtual string dmphaseCostingLine { get; set; } // jline

		// sprojid
		[Column("sprojid")]
		[Display(Name = "ProjectId")]
		public virtual int? ProjectId { get; set; } // sprojid

		// ownerid
		[Column("ownerid")]
		[Display(Name = "dmphaseOwnerId")]
		public virtual int? dmphaseOwnerId { get; set; } // ownerid

		// createdid
		[Column("createdid")]
		[Display(Name = "dmphaseCreatedId")]
		public virtual int? dmphaseCreatedId { get; set; } // createdid

		// createdon
		[Column("createdon")]
		[Display(Name = "dmphaseCreatedOn")]
		public virtual DateTime? dmphaseCreatedOn { get; set; } // createdon

		// changedon
		[Column("changedon")]
		[Display(Name = "dmphaseChangedOn")]
		public virtual DateTime? dmphaseChangedOn { get; set; } // changedon

		// comments
		[Column("comments")]
		[Display(Name = "dmphaseComments")]
		public virtual string dmphaseComments { get; set; } // comments

		// jid
		[Column("jid")]
		[Display(Name = "dmphaseCostingLineId")]
		public virtual decimal? dmphaseCostingLineId { get; set; } // jid

	}

	// dmphasedet
	[Table("dmphasedet")]
	[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
	public class ZaltatoPhaseTemplateDetail
	{
		// id (Primary key)
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; } // id (Primary key)

		// datecreated
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated

		// datemodified
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified

		// state
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; } // state

		// phasedetid
		[Column("phasedetid")]
		[Display(Name = "dmphasedetItem")]
		public virtual int? dmphasedetItem { get; set; } // phasedetid

		// order
		[Column("order")]
		[Display(Name = "Order")]
		public virtual decimal? Order { get; set; } // order

		// days
		[Column("days")]
		[Display(Name = "DaysToComplete")]
		public virtual decimal? DaysToComplete { get; set; } // days

		// phasedesc
		[Column("phasedesc")]
		[Display(Name = "dmphasedetPhaseDescription")]
		public virtual string dmphasedetPhaseDescription { get; set; } // phasedesc

		// phasetplid
		[Column("phasetplid")]
		[Display(Name = "PhaseTemplateId")]
		public virtual int? PhaseTemplateId { get; set; } // phasetplid
	}
}
