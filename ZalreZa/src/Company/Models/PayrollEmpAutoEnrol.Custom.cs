/*
 * Maps one row of the wenrol table to an Entity Framework Core entity keyed by employee reference,
 * holding enrolment state for one employee as nullable codes, flags and dates. Most coded values
 * come in pairs: a numeric code column plus a separate text column whose name marks it as that
 * code's display form. Many codes and dates are stored twice, once for the last period and once
 * for this period. Two navigation properties link each row to a payroll option and an employee
 * record, and the class itself carries no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The class-level PrimaryKey attribute and the Key attribute on EmployeeReference name the same
/// property, so EF Core tracks and identifies rows by the employee reference alone.
/// </summary>
[Table("wenrol")]
[PrimaryKey("EmployeeReference")]
public class PayrollEmpAutoEnrol
{
	/// <summary>
	/// The id column is an ordinary mapped int, not the key, so EF Core does not use it to find or
	/// track rows.
	/// </summary>
	[Column("id"), Display(Name = "RecordId")]
	public virtual int RecordId { get; set; }

	[Column("datecreated"), Display(Name = "RecordCreationDate")]
	public virtual DateTime RecordCreationDate { get; set; }

	[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate { get; set; }

	/// <summary>
	/// Non-nullable, unlike most fields here, so a NULL in the state column would fail when the row
	/// is read, and a new entity starts at 0.
	/// </summary>
	[Column("state"), Display(Name = "RecordStatus")]
	public virtual short RecordStatus { get; set; }

	/// <summary>
	/// As the only key, this must be unique across rows; two tracked entities with the same
	/// reference conflict in the same context.
	/// </summary>
	[Column("wae_ref"), Display(Name = "EmployeeReference"), Key]
	public virtual string EmployeeReference { get; set; }

	[Column("wae_group"), Display(Name = "PayrollGroupCode")]
	public virtual string PayrollGroupCode { get; set; }

	/// <summary>
	/// Codes are held as nullable decimal, not an enum, so any stored number is accepted as is, and
	/// null (no value stored) stays distinct from zero.
	/// </summary>
	[Column("wae_lcat"), Display(Name = "CategoryLastperiod")]
	public virtual decimal? CategoryLastperiod { get; set; }

	/// <summary>
	/// Only the column name ties this text to CategoryLastperiod; nothing in the class keeps the
	/// two in step, so setting the code leaves this text unchanged.
	/// </summary>
	[Column("_Calculation_enumdisplay_wenrol_CategoryLastperiodDisplayText"), Display(Name = "CategoryLastperiodDisplayText")]
	public virtual string CategoryLastperiodDisplayText { get; set; }

	[Column("wae_ccat"), Display(Name = "CategoryThisPeriod")]
	public virtual decimal? CategoryThisPeriod { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_CategoryThisPeriodDisplayText"), Display(Name = "CategoryThisPeriodDisplayText")]
	public virtual string CategoryThisPeriodDisplayText { get; set; }

	/// <summary>
	/// A nullable bool has three states, so checks must treat null separately from false.
	/// </summary>
	[Column("wae_ovrcat"), Display(Name = "OverrideCategoryThisPeriod")]
	public virtual bool? OverrideCategoryThisPeriod { get; set; }

	[Column("wae_lstat"), Display(Name = "StatusLastperiod")]
	public virtual decimal? StatusLastperiod { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_StatusLastperiodDisplayText"), Display(Name = "StatusLastperiodDisplayText")]
	public virtual string StatusLastperiodDisplayText { get; set; }

	[Column("wae_cstat"), Display(Name = "StatusThisPeriod")]
	public virtual decimal? StatusThisPeriod { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_StatusThisPeriodDisplayText"), Display(Name = "StatusThisPeriodDisplayText")]
	public virtual string StatusThisPeriodDisplayText { get; set; }

	/// <summary>
	/// Postponement type follows the same pattern as the other codes: a numeric value with a paired
	/// display-text column.
	/// </summary>
	[Column("wae_pptyp"), Display(Name = "PostponementType")]
	public virtual decimal? PostponementType { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_PostponementTypeDisplayText"), Display(Name = "PostponementTypeDisplayText")]
	public virtual string PostponementTypeDisplayText { get; set; }

	[Column("wae_ppedt"), Display(Name = "PostponementEndDate")]
	public virtual DateTime? PostponementEndDate { get; set; }

	[Column("wae_jndt"), Display(Name = "JoinDate")]
	public virtual DateTime? JoinDate { get; set; }

	[Column("wae_cesdt"), Display(Name = "CeasedDate")]
	public virtual DateTime? CeasedDate { get; set; }

	[Column("wae_prpsdt"), Display(Name = "PrpStartDate")]
	public virtual DateTime? PrpStartDate { get; set; }

	[Column("wae_prpedt"), Display(Name = "PrpEndDate")]
	public virtual DateTime? PrpEndDate { get; set; }

	/// <summary>
	/// Each of these date pairs keeps the last-period value beside the this-period value, so
	/// comparing a pair shows what changed between periods.
	/// </summary>
	[Column("wae_lejfdt"), Display(Name = "FirstEjDateLastperiod")]
	public virtual DateTime? FirstEjDateLastperiod { get; set; }

	[Column("wae_cejfdt"), Display(Name = "FirstEjDateCp")]
	public virtual DateTime? FirstEjDateCp { get; set; }

	[Column("wae_lejrdt"), Display(Name = "DateEjRegainedLastperiod")]
	public virtual DateTime? DateEjRegainedLastperiod { get; set; }

	[Column("wae_cejrdt"), Display(Name = "DateEjRegainedThisPeriod")]
	public virtual DateTime? DateEjRegainedThisPeriod { get; set; }

	[Column("wae_lnefdt"), Display(Name = "FirstNejDateLastperiod")]
	public virtual DateTime? FirstNejDateLastperiod { get; set; }

	[Column("wae_cnefdt"), Display(Name = "FirstNejDateThisPeriod")]
	public virtual DateTime? FirstNejDateThisPeriod { get; set; }

	[Column("wae_lewfdt"), Display(Name = "FirstEwDateLastperiod")]
	public virtual DateTime? FirstEwDateLastperiod { get; set; }

	[Column("wae_cewfdt"), Display(Name = "FirstEwDateThisPeriod")]
	public virtual DateTime? FirstEwDateThisPeriod { get; set; }

	[Column("wae_opidt"), Display(Name = "OptInNoteDate")]
	public virtual DateTime? OptInNoteDate { get; set; }

	[Column("wae_oedt"), Display(Name = "OptInEnrolDate")]
	public virtual DateTime? OptInEnrolDate { get; set; }

	[Column("wae_aedt"), Display(Name = "AutoEnrolDate")]
	public virtual DateTime? AutoEnrolDate { get; set; }

	[Column("wae_ccdt"), Display(Name = "CommContribDate")]
	public virtual DateTime? CommContribDate { get; set; }

	[Column("wae_aeidt"), Display(Name = "AeInfoDate")]
	public virtual DateTime? AeInfoDate { get; set; }

	[Column("wae_coidt"), Display(Name = "ContInfoDate")]
	public virtual DateTime? ContInfoDate { get; set; }

	[Column("wae_oidt"), Display(Name = "OptInInfoDate")]
	public virtual DateTime? OptInInfoDate { get; set; }

	[Column("wae_jnidt"), Display(Name = "JoinInfoDate")]
	public virtual DateTime? JoinInfoDate { get; set; }

	[Column("wae_qsidt"), Display(Name = "QsInfoDate")]
	public virtual DateTime? QsInfoDate { get; set; }

	[Column("wae_ambdt"), Display(Name = "ActMembDate")]
	public virtual DateTime? ActMembDate { get; set; }

	[Column("wae_pnotyp"), Display(Name = "PostponeNoteType")]
	public virtual decimal? PostponeNoteType { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_PostponeNoteTypeDisplayText"), Display(Name = "PostponeNoteTypeDisplayText")]
	public virtual string PostponeNoteTypeDisplayText { get; set; }

	[Column("wae_pnodt"), Display(Name = "PostponeDelDate")]
	public virtual DateTime? PostponeDelDate { get; set; }

	[Column("wae_oposdt"), Display(Name = "OptOutPeriodStart")]
	public virtual DateTime? OptOutPeriodStart { get; set; }

	[Column("wae_opoedt"), Display(Name = "OptOutPeriodEnd")]
	public virtual DateTime? OptOutPeriodEnd { get; set; }

	[Column("wae_opodt"), Display(Name = "OptOutNoteDate")]
	public virtual DateTime? OptOutNoteDate { get; set; }

	/// <summary>
	/// Like the other flags, null here means no value was stored rather than false.
	/// </summary>
	[Column("wae_opoinv"), Display(Name = "InvalidOptOutNote")]
	public virtual bool? InvalidOptOutNote { get; set; }

	[Column("wae_ovrarn"), Display(Name = "OverrideAeEarn")]
	public virtual bool? OverrideAeEarn { get; set; }

	[Column("wae_memo"), Display(Name = "Memo")]
	public virtual string Memo { get; set; }

	/// <summary>
	/// Creation and amendment stamps keep the date as a DateTime and the time as a separate string,
	/// so a full timestamp must be put together by the reader. These are separate from
	/// RecordCreationDate and RecordLastModifiedDate, which are non-nullable.
	/// </summary>
	[Column("sq_crdate"), Display(Name = "CreationDate")]
	public virtual DateTime? CreationDate { get; set; }

	[Column("sq_crtime"), Display(Name = "CreationTime")]
	public virtual string CreationTime { get; set; }

	[Column("sq_cruser"), Display(Name = "CreationUser")]
	public virtual string CreationUser { get; set; }

	[Column("sq_amdate"), Display(Name = "AmendmentDate")]
	public virtual DateTime? AmendmentDate { get; set; }

	[Column("sq_amtime"), Display(Name = "AmendmentTime")]
	public virtual string AmendmentTime { get; set; }

	[Column("sq_amuser"), Display(Name = "AmendmentUser")]
	public virtual string AmendmentUser { get; set; }

	/// <summary>
	/// Opt-out method is another code with its own display-text column, while the reference number
	/// beside it is free text.
	/// </summary>
	[Column("wae_opmthd"), Display(Name = "OptOutMethod")]
	public virtual decimal? OptOutMethod { get; set; }

	[Column("_Calculation_enumdisplay_wenrol_OptOutMethodDisplayText"), Display(Name = "OptOutMethodDisplayText")]
	public virtual string OptOutMethodDisplayText { get; set; }

	[Column("wae_oporef"), Display(Name = "OptOutReferenceNumber")]
	public virtual string OptOutReferenceNumber { get; set; }

	/// <summary>
	/// These two pension period status codes have no display-text column, unlike the other codes,
	/// so callers get only the raw number.
	/// </summary>
	[Column("wae_cpstat"), Display(Name = "CurrPensionPeriodStat")]
	public virtual decimal? CurrPensionPeriodStat { get; set; }

	[Column("wae_ppstat"), Display(Name = "PreviousPensionPeriodStat")]
	public virtual decimal? PreviousPensionPeriodStat { get; set; }

	[Column("wae_raedt"), Display(Name = "ReEnrolDate")]
	public virtual DateTime? ReEnrolDate { get; set; }

	[Column("wae_reidt"), Display(Name = "ReEnrolInfoDt")]
	public virtual DateTime? ReEnrolInfoDt { get; set; }

	[Column("wae_cycdt"), Display(Name = "CyclAssessDate")]
	public virtual DateTime? CyclAssessDate { get; set; }

	[Column("wae_ntcprd"), Display(Name = "InNoticePeriod")]
	public virtual bool? InNoticePeriod { get; set; }

	[Column("wae_nwddt"), Display(Name = "NoticeWithdrawnDt")]
	public virtual DateTime? NoticeWithdrawnDt { get; set; }

	/// <summary>
	/// Mapped as a plain string column with no key or index set here.
	/// </summary>
	[Column("pwxid"), Display(Name = "PwxUniqueId")]
	public virtual string PwxUniqueId { get; set; }

	/// <summary>
	/// Navigation properties have no column of their own; how they join to this row is set outside
	/// this class. They stay null unless loaded, for example with Include, and being virtual lets
	/// EF Core proxies override them if proxies are turned on.
	/// </summary>
	public virtual PayrollOption PayrollOption { get; set; }

	public virtual PayrollEmployee Employee { get; set; }
}
