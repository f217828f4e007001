/*
 * Maps each row of the dmsproj table to a sales project entity keyed by an integer project id, for
 * use with Entity Framework Core. Its scalar properties hold contact, owner, type, stage, result
 * and reason codes, money figures, dates, twenty optional search flags, eight text user fields and
 * job costing references. Each scalar property is bound to its column by name through the Column
 * attribute. The navigation properties at the end link a project to its contact, reason, stage and
 * type rows and to collections of notes, sales order headers and activities; they hold loaded
 * related entities and are not columns. Every member is virtual, so proxies that EF Core creates
 * when enabled can override them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsproj")]
    [PrimaryKey("SalesProjectID")]public class CRMSalesProject
	{

/// <summary>
/// The id column is an ordinary value here, because both [Key] and the class-level PrimaryKey
/// attribute name sprojid below as the key.
/// </summary>
[Column("id"), Display(Name = "RecordId")]
public virtual System.Int32 RecordId { get; set; }


/// <summary>
/// These dates are non-nullable, so a NULL in datecreated or datemodified cannot be read into them.
/// A new entity holds DateTime.MinValue here until the dates are set.
/// </summary>
[Column("datecreated"), Display(Name = "RecordCreationDate")]
public virtual System.DateTime RecordCreationDate { get; set; }


[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
public virtual System.DateTime RecordLastModifiedDate { get; set; }


[Column("state"), Display(Name = "RecordStatus")]
public virtual System.Int16 RecordStatus { get; set; }


/// <summary>
/// By EF Core convention a single integer key is treated as generated by the store on insert unless
/// configured otherwise, so zero on a new entity is taken as not yet assigned.
/// </summary>
[Column("sprojid"), Display(Name = "SalesProjectID")]
[Key]
public virtual System.Int32 SalesProjectID { get; set; }


[Column("projcode"), Display(Name = "SalesProjectCode")]
public virtual System.String SalesProjectCode { get; set; }


/// <summary>
/// ContactID is an int and always carries a value, while ContactGroupID and ResellerID are nullable
/// and may be absent for a project.
/// </summary>
[Column("contid"), Display(Name = "ContactID")]
public virtual System.Int32 ContactID { get; set; }


[Column("groupid"), Display(Name = "ContactGroupID")]
public virtual System.Int32? ContactGroupID { get; set; }


[Column("projdesc"), Display(Name = "Description")]
public virtual System.String Description { get; set; }


/// <summary>
/// This is a nullable decimal, unlike the string property of the same name on CRMSalesStage.
/// Copying a stage's percentage here therefore needs a parse, for example the text "50" becoming
/// 50m.
/// </summary>
[Column("percentage"), Display(Name = "PercentageChanceOfClosure")]
public virtual decimal? PercentageChanceOfClosure { get; set; }


[Column("projnotes"), Display(Name = "Notes")]
public virtual System.String Notes { get; set; }


[Column("ownerid"), Display(Name = "OwnerID")]
public virtual System.Int32 OwnerID { get; set; }


[Column("createdid"), Display(Name = "CreatedID")]
public virtual System.Int32 CreatedID { get; set; }


[Column("createdon"), Display(Name = "CreatedOn")]
public virtual System.DateTime? CreatedOn { get; set; }


[Column("changedon"), Display(Name = "ChangedOn")]
public virtual System.DateTime? ChangedOn { get; set; }


/// <summary>
/// SalesTypeCode, SalesStageCode, MainCompetitorCode, ResultCode and ReasonCode are plain text
/// codes, and no attribute in this class marks any of them as a foreign key.
/// </summary>
[Column("saletype"), Display(Name = "SalesTypeCode")]
public virtual System.String SalesTypeCode { get; set; }


[Column("salestage"), Display(Name = "SalesStageCode")]
public virtual System.String SalesStageCode { get; set; }


/// <summary>
/// The forecast date is required and holds DateTime.MinValue on a new entity until set.
/// ActualClosureDate is nullable and can stay null until a closure is recorded.
/// </summary>
[Column("fclosedate"), Display(Name = "ForcastedClosureDate")]
public virtual System.DateTime ForcastedClosureDate { get; set; }


[Column("aclosedate"), Display(Name = "ActualClosureDate")]
public virtual System.DateTime? ActualClosureDate { get; set; }


[Column("competitor"), Display(Name = "MainCompetitorCode")]
public virtual System.String MainCompetitorCode { get; set; }


[Column("result"), Display(Name = "ResultCode")]
public virtual System.String ResultCode { get; set; }


[Column("reason"), Display(Name = "ReasonCode")]
public virtual System.String ReasonCode { get; set; }


[Column("eshipdate"), Display(Name = "ExpectedShipmentDate")]
public virtual System.DateTime? ExpectedShipmentDate { get; set; }


/// <summary>
/// AdditionalValue1 to AdditionalValue3 are nullable decimals, so totals and comparisons over them
/// must allow for null values.
/// </summary>
[Column("addvalue"), Display(Name = "AdditionalValue1")]
public virtual decimal? AdditionalValue1 { get; set; }


[Column("referred"), Display(Name = "ReferralMethodCode")]
public virtual System.String ReferralMethodCode { get; set; }


[Column("resellerid"), Display(Name = "ResellerID")]
public virtual System.Int32? ResellerID { get; set; }


[Column("histtext"), Display(Name = "HistoryText")]
public virtual System.String HistoryText { get; set; }


/// <summary>
/// The twenty lsearch flags are nullable booleans with three states. A filter such as
/// IsSearchField1 == true skips rows where the flag is null as well as rows where it is false.
/// </summary>
[Column("lsearch1"), Display(Name = "IsSearchField1")]
public virtual System.Boolean? IsSearchField1 { get; set; }


[Column("lsearch2"), Display(Name = "IsSearchField2")]
public virtual System.Boolean? IsSearchField2 { get; set; }


[Column("lsearch3"), Display(Name = "IsSearchField3")]
public virtual System.Boolean? IsSearchField3 { get; set; }


[Column("lsearch4"), Display(Name = "IsSearchField4")]
public virtual System.Boolean? IsSearchField4 { get; set; }


[Column("lsearch5"), Display(Name = "IsSearchField5")]
public virtual System.Boolean? IsSearchField5 { get; set; }


[Column("lsearch6"), Display(Name = "IsSearchField6")]
public virtual System.Boolean? IsSearchField6 { get; set; }


[Column("lsearch7"), Display(Name = "IsSearchField7")]
public virtual System.Boolean? IsSearchField7 { get; set; }


[Column("lsearch8"), Display(Name = "IsSearchField8")]
public virtual System.Boolean? IsSearchField8 { get; set; }


[Column("lsearch9"), Display(Name = "IsSearchField9")]
public virtual System.Boolean? IsSearchField9 { get; set; }


[Column("lsearch10"), Display(Name = "IsSearchField10")]
public virtual System.Boolean? IsSearchField10 { get; set; }


[Column("lsearch11"), Display(Name = "IsSearchField11")]
public virtual System.Boolean? IsSearchField11 { get; set; }


[Column("lsearch12"), Display(Name = "IsSearchField12")]
public virtual System.Boolean? IsSearchField12 { get; set; }


[Column("lsearch13"), Display(Name = "IsSearchField13")]
public virtual System.Boolean? IsSearchField13 { get; set; }


[Column("lsearch14"), Display(Name = "IsSearchField14")]
public virtual System.Boolean? IsSearchField14 { get; set; }


[Column("lsearch15"), Display(Name = "IsSearchField15")]
public virtual System.Boolean? IsSearchField15 { get; set; }


[Column("lsearch16"), Display(Name = "IsSearchField16")]
public virtual System.Boolean? IsSearchField16 { get; set; }


[Column("lsearch17"), Display(Name = "IsSearchField17")]
public virtual System.Boolean? IsSearchField17 { get; set; }


[Column("lsearch18"), Display(Name = "IsSearchField18")]
public virtual System.Boolean? IsSearchField18 { get; set; }


[Column("lsearch19"), Display(Name = "IsSearchField19")]
public virtual System.Boolean? IsSearchField19 { get; set; }


[Column("lsearch20"), Display(Name = "IsSearchField20")]
public virtual System.Boolean? IsSearchField20 { get; set; }


/// <summary>
/// These are eight free-text columns, cudf1 to cudf8, with no length or format limit declared on
/// them in this class.
/// </summary>
[Column("cudf1"), Display(Name = "UserDefinedField1")]
public virtual System.String UserDefinedField1 { get; set; }


[Column("cudf2"), Display(Name = "UserDefinedField2")]
public virtual System.String UserDefinedField2 { get; set; }


[Column("cudf3"), Display(Name = "UserDefinedField3")]
public virtual System.String UserDefinedField3 { get; set; }


[Column("cudf4"), Display(Name = "UserDefinedField4")]
public virtual System.String UserDefinedField4 { get; set; }


[Column("cudf5"), Display(Name = "UserDefinedField5")]
public virtual System.String UserDefinedField5 { get; set; }


[Column("cudf6"), Display(Name = "UserDefinedField6")]
public virtual System.String UserDefinedField6 { get; set; }


[Column("cudf7"), Display(Name = "UserDefinedField7")]
public virtual System.String UserDefinedField7 { get; set; }


[Column("cudf8"), Display(Name = "UserDefinedField8")]
public virtual System.String UserDefinedField8 { get; set; }


/// <summary>
/// IsInstallationProject, IsExcludeFromPipeline and IsExcludeQuoteValues are nullable flags like
/// the search fields, so in queries null is a distinct value from false.
/// </summary>
[Column("lproject"), Display(Name = "IsInstallationProject")]
public virtual System.Boolean? IsInstallationProject { get; set; }


/// <summary>
/// Both chase dates are nullable, and the class sets no rule relating NextChaseDate to
/// LastChaseDate.
/// </summary>
[Column("nextchase"), Display(Name = "NextChaseDate")]
public virtual System.DateTime? NextChaseDate { get; set; }


[Column("lastchase"), Display(Name = "LastChaseDate")]
public virtual System.DateTime? LastChaseDate { get; set; }


[Column("pipeexcl"), Display(Name = "IsExcludeFromPipeline")]
public virtual System.Boolean? IsExcludeFromPipeline { get; set; }


[Column("addvalue2"), Display(Name = "AdditionalValue2")]
public virtual decimal? AdditionalValue2 { get; set; }


[Column("addvalue3"), Display(Name = "AdditionalValue3")]
public virtual decimal? AdditionalValue3 { get; set; }


[Column("exclquotes"), Display(Name = "IsExcludeQuoteValues")]
public virtual System.Boolean? IsExcludeQuoteValues { get; set; }


/// <summary>
/// The job costing columns are text except JobCostingLineID, which is a nullable decimal and so
/// compares numerically rather than as text.
/// </summary>
[Column("jjob"), Display(Name = "JobCostingJob")]
public virtual System.String JobCostingJob { get; set; }


[Column("jphase"), Display(Name = "JobCostingPhase")]
public virtual System.String JobCostingPhase { get; set; }


[Column("jccode"), Display(Name = "JobCostingCostCode")]
public virtual System.String JobCostingCostCode { get; set; }


[Column("jline"), Display(Name = "JobCostingLine")]
public virtual System.String JobCostingLine { get; set; }


[Column("jid"), Display(Name = "JobCostingLineID")]
public virtual decimal? JobCostingLineID { get; set; }


[Column("servarea"), Display(Name = "ServiceAreaCode")]
public virtual System.String ServiceAreaCode { get; set; }


[Column("n_msgid"), Display(Name = "NotificationMessageID")]
public virtual System.String NotificationMessageID { get; set; }
		
// Reverse navigation

/// <summary>
/// Gets or sets CRMContact.
/// </summary>
public virtual CRMContact CRMContact { get; set; }


/// <summary>
/// Gets or sets a collection of CRMNote.
/// </summary>
public virtual ICollection<CRMNote> CRMNotes { get; set; }


/// <summary>
/// Gets or sets CRMSalesOppResultReason.
/// </summary>
public virtual CRMSalesOppResultReason CRMSalesOppResultReason { get; set; }


/// <summary>
/// Gets or sets CRMSalesStage.
/// </summary>
public virtual CRMSalesStage CRMSalesStage { get; set; }


/// <summary>
/// Gets or sets CRMSalesType.
/// </summary>
public virtual CRMSalesType CRMSalesType { get; set; }


/// <summary>
/// Gets or sets a collection of SOPHeader.
/// </summary>
public virtual ICollection<SOPHeader> SOPHeaders { get; set; }


/// <summary>
/// Gets or sets a collection of CRMActivity.
/// </summary>
public virtual ICollection<CRMActivity> CRMActivities { get; set; }

		}
    
}
