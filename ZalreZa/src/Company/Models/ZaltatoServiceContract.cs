/*
 * Maps each row of the database table dmserv to one object for Entity Framework Core, with one
 * property per column and no methods or behaviour. Each property's Column attribute names the
 * physical column, so renaming a property leaves the database mapping intact, while changing a
 * Column value points the property at a different column. The Display attributes supply a label
 * for each property to any consumer that reads DataAnnotations metadata. No property is computed
 * or validated here, so every value arrives exactly as stored and is saved back exactly as set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	/// <summary>
	/// PrimaryKey and the Key attribute on RecordId both name the same single key, so the two stay
	/// consistent; if the key changes, both must be updated together. The Table attribute overrides
	/// EF's default table name, which would otherwise come from the class or DbSet name. Every
	/// property is virtual, so EF Core can use lazy-loading or change-tracking proxies if the
	/// context enables them.
	/// </summary>
	[PrimaryKey("RecordId")]
	[Table("dmserv")]
	public class ZaltatoServiceContract
	{
		/// <summary>
		/// By EF convention an int key is generated by the database on insert. A new contract left
		/// with RecordId 0 is treated as unsaved, and the database assigns the real value when the
		/// row is added.
		/// </summary>
		[Column("id")]
		[Display(Name = "RecordId")]
		[Key]
		public virtual int RecordId { get; set; }
		/// <summary>
		/// DateTime is a non-nullable value type, so EF treats this column as required. An unset
		/// object carries DateTime.MinValue rather than null, and reading a NULL from this column
		/// fails instead of producing an empty date.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }
		[Column("datemodified")]
		[Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		/// <summary>
		/// A non-nullable short, so it always holds a value: 0 on a new object that was never
		/// assigned.
		/// </summary>
		[Column("state")]
		[Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }
		/// <summary>
		/// A nullable decimal, where null means nothing was stored, which differs from 0. No
		/// precision is declared here, so the store type comes from the existing column or the
		/// provider's default.
		/// </summary>
		[Column("discper")]
		[Display(Name = "ContractDiscountPercentage")]
		public virtual decimal? ContractDiscountPercentage { get; set; }
		/// <summary>
		/// These nullable ints hold identifiers only. No navigation property in this class ties
		/// them to another entity, so loading a contract brings back the number, not the related
		/// row.
		/// </summary>
		[Column("servid")]
		[Display(Name = "dmservItem")]
		public virtual int? dmservItem { get; set; }
		/// <summary>
		/// The property name and the Column value differ, and the Column value is what decides
		/// which data is read and written.
		/// </summary>
		[Column("contractno")]
		[Display(Name = "ContactNumber")]
		public virtual string ContactNumber { get; set; }
		[Column("contid")]
		[Display(Name = "dmservContactId")]
		public virtual int? dmservContactId { get; set; }
		[Column("contrdesc")]
		[Display(Name = "dmservContractDescription")]
		public virtual string dmservContractDescription { get; set; }
		/// <summary>
		/// A nullable DateTime: null means no start date was stored, whereas RecordCreationDate
		/// above can never be null.
		/// </summary>
		[Column("startdate")]
		[Display(Name = "dmservStartDate")]
		public virtual DateTime? dmservStartDate { get; set; }
		[Column("renewdate")]
		[Display(Name = "RenewalDate")]
		public virtual DateTime? RenewalDate { get; set; }
		[Column("schedule")]
		[Display(Name = "ScheduleText")]
		public virtual string ScheduleText { get; set; }
		[Column("pstk")]
		[Display(Name = "dmservStockReference")]
		public virtual string dmservStockReference { get; set; }
		[Column("serialno")]
		[Display(Name = "dmservSerialNumber")]
		public virtual string dmservSerialNumber { get; set; }
		/// <summary>
		/// Invoice and delivery-note numbers are stored as nullable decimals, not strings, so any
		/// leading zeros or letters cannot be represented.
		/// </summary>
		[Column("invno")]
		[Display(Name = "InvoiceNumber")]
		public virtual decimal? InvoiceNumber { get; set; }
		[Column("delnote")]
		[Display(Name = "DeliveryNote")]
		public virtual decimal? DeliveryNote { get; set; }
		[Column("value")]
		[Display(Name = "ContractValue")]
		public virtual decimal? ContractValue { get; set; }
		[Column("ownerid")]
		[Display(Name = "dmservOwnerId")]
		public virtual int? dmservOwnerId { get; set; }
		[Column("createdid")]
		[Display(Name = "dmservCreatedId")]
		public virtual int? dmservCreatedId { get; set; }
		[Column("sigid")]
		[Display(Name = "SignatoryId")]
		public virtual int? SignatoryId { get; set; }
		[Column("sgroupid")]
		[Display(Name = "ContractGroupId")]
		public virtual int? ContractGroupId { get; set; }
		/// <summary>
		/// The four site address lines and the post code are plain strings with no length limit set
		/// here. Any limit comes from the database column, and a longer value fails on save rather
		/// than being cut short.
		/// </summary>
		[Column("contradd1")]
		[Display(Name = "SiteAddress1")]
		public virtual string SiteAddress1 { get; set; }
		[Column("contradd2")]
		[Display(Name = "SiteAddress2")]
		public virtual string SiteAddress2 { get; set; }
		[Column("contradd3")]
		[Display(Name = "SiteAddress3")]
		public virtual string SiteAddress3 { get; set; }
		[Column("contradd4")]
		[Display(Name = "SiteAddress4")]
		public virtual string SiteAddress4 { get; set; }
		[Column("contrpcode")]
		[Display(Name = "SitePostCode")]
		public virtual string SitePostCode { get; set; }
		[Column("contrsite1")]
		[Display(Name = "SiteContTel")]
		public virtual string SiteContTel { get; set; }
		[Column("contrsite2")]
		[Display(Name = "AccessTimes")]
		public virtual string AccessTimes { get; set; }
		/// <summary>
		/// A nullable bool has three states. A query filtering on == true skips both false and null
		/// rows, so callers must decide how null is counted.
		/// </summary>
		[Column("isdevelop")]
		[Display(Name = "InactiveContract")]
		public virtual bool? InactiveContract { get; set; }
		[Column("image")]
		[Display(Name = "ImageUrl")]
		public virtual string ImageUrl { get; set; }
		[Column("histtext")]
		[Display(Name = "dmservHistoryText")]
		public virtual string dmservHistoryText { get; set; }
		/// <summary>
		/// The eight user-defined text fields differ only by the number in their Column value, from
		/// cudf1 to cudf8. Nothing in this class gives them any meaning.
		/// </summary>
		[Column("cudf1")]
		[Display(Name = "dmservUserDefinedField1")]
		public virtual string dmservUserDefinedField1 { get; set; }
		[Column("cudf2")]
		[Display(Name = "dmservUserDefinedField2")]
		public virtual string dmservUserDefinedField2 { get; set; }
		[Column("cudf3")]
		[Display(Name = "dmservUserDefinedField3")]
		public virtual string dmservUserDefinedField3 { get; set; }
		[Column("cudf4")]
		[Display(Name = "dmservUserDefinedField4")]
		public virtual string dmservUserDefinedField4 { get; set; }
		[Column("cudf5")]
		[Display(Name = "dmservUserDefinedField5")]
		public virtual string dmservUserDefinedField5 { get; set; }
		[Column("cudf6")]
		[Display(Name = "dmservUserDefinedField6")]
		public virtual string dmservUserDefinedField6 { get; set; }
		[Column("cudf7")]
		[Display(Name = "dmservUserDefinedField7")]
		public virtual string dmservUserDefinedField7 { get; set; }
		[Column("cudf8")]
		[Display(Name = "dmservUserDefinedField8")]
		public virtual string dmservUserDefinedField8 { get; set; }
		/// <summary>
		/// The twenty search flags run from lsearch1 to lsearch20, all nullable bools, so each can
		/// be true, false or null.
		/// </summary>
		[Column("lsearch1")]
		[Display(Name = "dmservUserDefinedSearchField1")]
		public virtual bool? dmservUserDefinedSearchField1 { get; set; }
		[Column("lsearch2")]
		[Display(Name = "dmservUserDefinedSearchField2")]
		public virtual bool? dmservUserDefinedSearchField2 { get; set; }
		[Column("lsearch3")]
		[Display(Name = "dmservUserDefinedSearchField3")]
		public virtual bool? dmservUserDefinedSearchField3 { get; set; }
		[Column("lsearch4")]
		[Display(Name = "dmservUserDefinedSearchField4")]
		public virtual bool? dmservUserDefinedSearchField4 { get; set; }
		[Column("lsearch5")]
		[Display(Name = "dmservUserDefinedSearchField5")]
		public virtual bool? dmservUserDefinedSearchField5 { get; set; }
		[Column("lsearch6")]
		[Display(Name = "dmservUserDefinedSearchField6")]
		public virtual bool? dmservUserDefinedSearchField6 { get; set; }
		[Column("lsearch7")]
		[Display(Name = "dmservUserDefinedSearchField7")]
		public virtual bool? dmservUserDefinedSearchField7 { get; set; }
		[Column("lsearch8")]
		[Display(Name = "dmservUserDefinedSearchField8")]
		public virtual bool? dmservUserDefinedSearchField8 { get; set; }
		[Column("lsearch9")]
		[Display(Name = "dmservUserDefinedSearchField9")]
		public virtual bool? dmservUserDefinedSearchField9 { get; set; }
		[Column("lsearch10")]
		[Display(Name = "dmservUserDefinedSearchField10")]
		public virtual bool? dmservUserDefinedSearchField10 { get; set; }
		[Column("lsearch11")]
		[Display(Name = "dmservUserDefinedSearchField11")]
		public virtual bool? dmservUserDefinedSearchField11 { get; set; }
		[Column("lsearch12")]
		[Display(Name = "dmservUserDefinedSearchField12")]
		public virtual bool? dmservUserDefinedSearchField12 { get; set; }
		[Column("lsearch13")]
		[Display(Name = "dmservUserDefinedSearchField13")]
		public virtual bool? dmservUserDefinedSearchField13 { get; set; }
		[Column("lsearch14")]
		[Display(Name = "dmservUserDefinedSearchField14")]
		public virtual bool? dmservUserDefinedSearchField14 { get; set; }
		[Column("lsearch15")]
		[Display(Name = "dmservUserDefinedSearchField15")]
		public virtual bool? dmservUserDefinedSearchField15 { get; set; }
		[Column("lsearch16")]
		[Display(Name = "dmservUserDefinedSearchField16")]
		public virtual bool? dmservUserDefinedSearchField16 { get; set; }
		[Column("lsearch17")]
		[Display(Name = "dmservUserDefinedSearchField17")]
		public virtual bool? dmservUserDefinedSearchField17 { get; set; }
		[Column("lsearch18")]
		[Display(Name = "dmservUserDefinedSearchField18")]
		public virtual bool? dmservUserDefinedSearchField18 { get; set; }
		[Column("lsearch19")]
		[Display(Name = "dmservUserDefinedSearchField19")]
		public virtual bool? dmservUserDefinedSearchField19 { get; set; }
		[Column("lsearch20")]
		[Display(Name = "dmservUserDefinedSearchField20")]
		public virtual bool? dmservUserDefinedSearchField20 { get; set; }
		[Column("slaprofile")]
		[Display(Name = "dmservSlaProfile")]
		public virtual string dmservSlaProfile { get; set; }
		[Column("servarea")]
		[Display(Name = "dmservServiceArea")]
		public virtual string dmservServiceArea { get; set; }
		/// <summary>
		/// Cost sits alongside ContractValue above as a separate nullable decimal. Nothing here
		/// derives one from the other, so each must be set on its own.
		/// </summary>
		[Column("cost")]
		[Display(Name = "ContractCost")]
		public virtual decimal? ContractCost { get; set; }
		/// <summary>
		/// These nullable timestamps are independent of the non-nullable RecordCreationDate and
		/// RecordLastModifiedDate, and nothing in this class keeps them in step.
		/// </summary>
		[Column("changedon")]
		[Display(Name = "dmservChangedOn")]
		public virtual DateTime? dmservChangedOn { get; set; }
		[Column("createdon")]
		[Display(Name = "dmservCreatedOn")]
		public virtual DateTime? dmservCreatedOn { get; set; }
		[Column("manhours")]
		[Display(Name = "dmservManHours")]
		public virtual decimal? dmservManHours { get; set; }
		[Column("manreq")]
		[Display(Name = "dmservStaffRequired")]
		public virtual decimal? dmservStaffRequired { get; set; }
		[Column("specreq")]
		[Display(Name = "SpecialInstructions")]
		public virtual string SpecialInstructions { get; set; }
		[Column("porder")]
		[Display(Name = "dmservCustomerReference")]
		public virtual string dmservCustomerReference { get; set; }
		/// <summary>
		/// The costing job, phase, cost code and line are stored as separate strings plus a decimal
		/// line id. The revenue group further down mirrors them column for column, and the class
		/// does not link the two groups.
		/// </summary>
		[Column("jjob")]
		[Display(Name = "dmservCostingJob")]
		public virtual string dmservCostingJob { get; set; }
		[Column("jphase")]
		[Display(Name = "dmservCostingPhase")]
		public virtual string dmservCostingPhase { get; set; }
		[Column("jccode")]
		[Display(Name = "dmservCostingCostCode")]
		public virtual string dmservCostingCostCode { get; set; }
		[Column("jline")]
		[Display(Name = "dmservCostingLine")]
		public virtual string dmservCostingLine { get; set; }
		[Column("jid")]
		[Display(Name = "dmservCostingLineId")]
		public virtual decimal? dmservCostingLineId { get; set; }
		/// <summary>
		/// A nullable decimal that this class never applies to any other value. A null here means
		/// no multiplier was stored, not a factor of 1.
		/// </summary>
		[Column("multiplier")]
		[Display(Name = "Multiplier")]
		public virtual decimal? Multiplier { get; set; }
		/// <summary>
		/// The Column value priorty must match the existing column name exactly as written, or EF
		/// will query a column that does not exist.
		/// </summary>
		[Column("priorty")]
		[Display(Name = "dmservBillingPriority")]
		public virtual string dmservBillingPriority { get; set; }
		[Column("poreq")]
		[Display(Name = "RequirePoOnHelpdeskCall")]
		public virtual bool? RequirePoOnHelpdeskCall { get; set; }
		/// <summary>
		/// The dm_ prefixed columns hold region, territory, despatch, route and nominal analysis
		/// codes as free strings. Nothing here checks them against a list of allowed values.
		/// </summary>
		[Column("dm_region")]
		[Display(Name = "dmservRegion")]
		public virtual string dmservRegion { get; set; }
		[Column("dm_terrtry")]
		[Display(Name = "dmservTerritory")]
		public virtual string dmservTerritory { get; set; }
		[Column("dm_desp")]
		[Display(Name = "dmservDespatchMethod")]
		public virtual string dmservDespatchMethod { get; set; }
		[Column("dm_route")]
		[Display(Name = "dmservRoute")]
		public virtual string dmservRoute { get; set; }
		[Column("dm_project")]
		[Display(Name = "dmservNominalProject")]
		public virtual string dmservNominalProject { get; set; }
		[Column("dm_job")]
		[Display(Name = "dmservNominalDepartment")]
		public virtual string dmservNominalDepartment { get; set; }
		[Column("dm_analsys")]
		[Display(Name = "dmservCostCentre")]
		public virtual string dmservCostCentre { get; set; }
		[Column("rjob")]
		[Display(Name = "dmservRevenueJob")]
		public virtual string dmservRevenueJob { get; set; }
		[Column("rphase")]
		[Display(Name = "dmservRevenuePhase")]
		public virtual string dmservRevenuePhase { get; set; }
		[Column("rccode")]
		[Display(Name = "dmservRevenueCostCode")]
		public virtual string dmservRevenueCostCode { get; set; }
		[Column("rline")]
		[Display(Name = "dmservRevenueLine")]
		public virtual string dmservRevenueLine { get; set; }
		/// <summary>
		/// Like the costing line id, this revenue line id is a nullable decimal rather than an int.
		/// </summary>
		[Column("rid")]
		[Display(Name = "dmservRevenueLineId")]
		public virtual decimal? dmservRevenueLineId { get; set; }
		[Column("resellerid")]
		[Display(Name = "dmservResellerId")]
		public virtual int? dmservResellerId { get; set; }
		[Column("billto")]
		[Display(Name = "dmservBillTo")]
		public virtual string dmservBillTo { get; set; }
		[Column("billbasis")]
		[Display(Name = "BillingBasis")]
		public virtual string BillingBasis { get; set; }
		/// <summary>
		/// A nullable flag, so a contract can be marked true, false or left null. No date field in
		/// this class is checked against it.
		/// </summary>
		[Column("perpetuity")]
		[Display(Name = "Perpetuity")]
		public virtual bool? Perpetuity { get; set; }
		/// <summary>
		/// The last mapped column. Any new column must be added as another attributed property
		/// inside this class to be read or written.
		/// </summary>
		[Column("servtype")]
		[Display(Name = "ContractType")]
		public virtual string ContractType { get; set; }
	}
}
