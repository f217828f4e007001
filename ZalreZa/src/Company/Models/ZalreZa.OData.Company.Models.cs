/*
 * Maps three database tables to Entity Framework Core entity classes: debt-management options,
 * credit-management diary actions and sales lookup codes. Each property is bound to a column by
 * its Column attribute, and each class is keyed on RecordId, which maps to the id column. Diary
 * actions link to a sales account and a system contact through navigation properties. Lookups
 * expose four separate collections of sales accounts. One value, ForeignValue, is not stored; it
 * is projected from a stored column through EntityFrameworkCore.Projectables so that it can be
 * used inside LINQ queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

// SalesDebtMgmtOption
[Table("sladlopts")]
[PrimaryKey("RecordId")]
public class SalesDebtMgmtOption
{
    /// <summary>
    /// PrimaryKey on the class and Key here both name this property, so EF Core keys the table on
    /// the id column; the same pairing repeats in each class below.
    /// </summary>
    [Column("id")]
    [Key]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; } // id (Primary key)

    /// <summary>
    /// DateTime is non-nullable, so a NULL in datecreated or datemodified makes EF Core throw while
    /// materializing the row instead of yielding a default date.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; } // datecreated (Length: 16)

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified (Length: 16)

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; } // state

    /// <summary>
    /// A nullable bool has three states: true, false and NULL. A test such as UseDebtManagement ==
    /// true treats NULL the same as false, so code that must tell them apart has to check HasValue.
    /// </summary>
    [Column("so_useadl")]
    [Display(Name = "UseDebtManagement")]
    public virtual bool? UseDebtManagement { get; set; } // so_useadl

    /// <summary>
    /// Precision 1 with scale 0 holds whole values from 0 to 9. Each of the nine CorrDaysLevel
    /// columns below has precision 2, so each holds at most 99.
    /// </summary>
    [Column("so_levels")]
    [Display(Name = "NumberOfLevels")]
    public virtual decimal? NumberOfLevels { get; set; } // so_levels (Length: 1,0)

    [Column("so_frequency")]
    [Display(Name = "CorrespFrequency")]
    public virtual string? CorrespFrequency { get; set; } // so_frequency

    /// <summary>
    /// This is mapped like a stored column, so EF Core reads and writes a column of exactly this
    /// name, and the row source must expose it. Nothing in this class derives its value from
    /// CorrespFrequency.
    /// </summary>
    [Column("_Calculation_enumdisplay_sladlopts_CorrespFrequencyDisplayText")]
    [Display(Name = "CorrespFrequencyDisplayText")]
    public virtual string? CorrespFrequencyDisplayText { get; set; }

    [Column("so_resetlev")]
    [Display(Name = "ResetLevelIndctr")]
    public virtual bool? ResetLevelIndctr { get; set; } // so_resetlev

    [Column("so_adlactive")]
    [Display(Name = "DebtManagmntActive")]
    public virtual bool? DebtManagmntActive { get; set; } // so_adlactive

    [Column("so_emcovl")]
    [Display(Name = "UseEmailCover1Only")]
    public virtual bool? UseEmailCover1Only { get; set; } // so_emcovl

    [Column("so_dldays1")]
    [Display(Name = "CorrDaysLevel1")]
    public virtual decimal? CorrDaysLevel1 { get; set; } // so_dldays1 (Length: 2,0)

    [Column("so_dldays2")]
    [Display(Name = "CorrDaysLevel2")]
    public virtual decimal? CorrDaysLevel2 { get; set; } // so_dldays2 (Length: 2,0)

    [Column("so_dldays3")]
    [Display(Name = "CorrDaysLevel3")]
    public virtual decimal? CorrDaysLevel3 { get; set; } // so_dldays3 (Length: 2,0)

    [Column("so_dldays4")]
    [Display(Name = "CorrDaysLevel4")]
    public virtual decimal? CorrDaysLevel4 { get; set; } // so_dldays4 (Length: 2,0)

    [Column("so_dldays5")]
    [Display(Name = "CorrDaysLevel5")]
    public virtual decimal? CorrDaysLevel5 { get; set; } // so_dldays5 (Length: 2,0)

    [Column("so_dldays6")]
    [Display(Name = "CorrDaysLevel6")]
    public virtual decimal? CorrDaysLevel6 { get; set; } // so_dldays6 (Length: 2,0)

    [Column("so_dldays7")]
    [Display(Name = "CorrDaysLevel7")]
    public virtual decimal? CorrDaysLevel7 { get; set; } // so_dldays7 (Length: 2,0)

    [Column("so_dldays8")]
    [Display(Name = "CorrDaysLevel8")]
    public virtual decimal? CorrDaysLevel8 { get; set; } // so_dldays8 (Length: 2,0)

    [Column("so_dldays9")]
    [Display(Name = "CorrDaysLevel9")]
    public virtual decimal? CorrDaysLevel9 { get; set; } // so_dldays9 (Length: 2,0)

    [Column("so_adldirty")]
    [Display(Name = "Rfu")]
    public virtual bool? Rfu { get; set; } // so_adldirty

    /// <summary>
    /// Precision 11 with scale 2 leaves nine integer digits, so the largest value is
    /// 999,999,999.99.
    /// </summary>
    [Column("so_mindebt")]
    [Display(Name = "MinimumDebt")]
    public virtual decimal? MinimumDebt { get; set; } // so_mindebt (Length: 11,2)

    [Column("so_genrlev")]
    [Display(Name = "GenerationLevelIndicator")]
    public virtual bool? GenerationLevelIndicator { get; set; } // so_genrlev

}


// SalesCreditManagementDiaryAction
[Table("slcmacts")]
[PrimaryKey("RecordId")]
public class SalesCreditManagementDiaryAction
{
    [Column("id")]
    [Key]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; } // id (Primary key)

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; } // datecreated (Length: 16)

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified (Length: 16)

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; } // state

    /// <summary>
    /// With nullable reference types enabled, as the string? members suggest, EF Core treats
    /// sm_user as required. The same applies to Action, Outcome, SalesAccountCode, DocumentId,
    /// NotId and UnitsOfExpiryTime.
    /// </summary>
    [Column("sm_user")]
    [Display(Name = "Assignee")]
    public virtual string Assignee { get; set; } // sm_user

    [Column("sm_email")]
    [Display(Name = "EmailAddress")]
    public virtual string? EmailAddress { get; set; } // sm_email

    [Column("sm_action")]
    [Display(Name = "Action")]
    public virtual string Action { get; set; } // sm_action

    [Column("sm_outcome")]
    [Display(Name = "Outcome")]
    public virtual string Outcome { get; set; } // sm_outcome

    [Column("sm_customr")]
    [Display(Name = "SalesAccountCode")]
    public virtual string SalesAccountCode { get; set; } // sm_customr

    [Column("sm_docid")]
    [Display(Name = "DocumentId")]
    public virtual string DocumentId { get; set; } // sm_docid

    [Column("sm_contcid")]
    [Display(Name = "ContactId")]
    public virtual int? ContactId { get; set; } // sm_contcid

    [Column("sm_promamt")]
    [Display(Name = "PromAmt")]
    public virtual decimal? PromAmt { get; set; } // sm_promamt (Length: 11,2)

    [Column("sm_promcur")]
    [Display(Name = "CurrencyCode")]
    public virtual string? CurrencyCode { get; set; } // sm_promcur

    /// <summary>
    /// This value runs from 0 to 9. ForeignValue passes it to PgfnFormatVal and substitutes 0 when
    /// it is null.
    /// </summary>
    [Column("sm_promdec")]
    [Display(Name = "DecimalPlaces")]
    public virtual decimal? DecimalPlaces { get; set; } // sm_promdec (Length: 1,0)

    /// <summary>
    /// Precision(12, 0) keeps up to twelve whole digits and no fraction in the column. This member
    /// carries the raw stored value, and ForeignValue derives its result from it together with
    /// DecimalPlaces.
    /// </summary>
    [Column("sm_promfvl"), Precision(12, 0)]
    [Display(Name = "ForeignValue")]
    public virtual decimal ForeignValue_INNER { get; set; } // sm_promfvl (Length: 12,0)

    /// <summary>
    /// Projectable makes EF Core inline this body into the query expression when ForeignValue
    /// appears in a LINQ query, so the PgfnFormatVal call becomes part of what EF Core translates.
    /// The Rewrite option has null-conditional operators in the body rewritten for the expression
    /// tree. On a loaded object, the call simply runs with the current values. For example, with
    /// DecimalPlaces null, PgfnFormatVal receives ForeignValue_INNER, "y", 0 and 2.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", DecimalPlaces ?? 0, 2);

    [Column("sm_promdte")]
    [Display(Name = "PromDate")]
    public virtual DateTime? PromDate { get; set; } // sm_promdte (Length: 16)

    [Column("sm_fudate")]
    [Display(Name = "FollowUpDate")]
    public virtual DateTime? FollowUpDate { get; set; } // sm_fudate (Length: 16)

    [Column("sm_notes")]
    [Display(Name = "ActionNotes")]
    public virtual string? ActionNotes { get; set; } // sm_notes

    [Column("sm_alarm")]
    [Display(Name = "AlarmIndicator")]
    public virtual bool? AlarmIndicator { get; set; } // sm_alarm

    [Column("sm_complt")]
    [Display(Name = "CompletedStatus")]
    public virtual bool? CompletedStatus { get; set; } // sm_complt

    /// <summary>
    /// CreatedOn is a date column while CreatedAt below is a string, so filters or sorts on
    /// CreatedAt compare text rather than times.
    /// </summary>
    [Column("sq_crdate")]
    [Display(Name = "CreatedOn")]
    public virtual DateTime? CreatedOn { get; set; } // sq_crdate (Length: 16)

    [Column("sq_crtime")]
    [Display(Name = "CreatedAt")]
    public virtual string? CreatedAt { get; set; } // sq_crtime

    [Column("sq_cruser")]
    [Display(Name = "CreatedBy")]
    public virtual string? CreatedBy { get; set; } // sq_cruser

    /// <summary>
    /// Started and Ended are strings, so ordering or comparing them uses text comparison, not time
    /// arithmetic.
    /// </summary>
    [Column("sm_sttime")]
    [Display(Name = "Started")]
    public virtual string? Started { get; set; } // sm_sttime

    [Column("sm_endtime")]
    [Display(Name = "Ended")]
    public virtual string? Ended { get; set; } // sm_endtime

    [Column("sm_actdate")]
    [Display(Name = "ActDate")]
    public virtual DateTime? ActDate { get; set; } // sm_actdate (Length: 16)

    [Column("sm_docno")]
    [Display(Name = "DocumentNumber")]
    public virtual string? DocumentNumber { get; set; } // sm_docno (Length: 1)

    [Column("sm_allday")]
    [Display(Name = "AllDay")]
    public virtual bool? AllDay { get; set; } // sm_allday

    [Column("sm_notifid")]
    [Display(Name = "NotId")]
    public virtual string NotId { get; set; } // sm_notifid

    [Column("sm_follid")]
    [Display(Name = "FollowUpNotId")]
    public virtual string? FollowUpNotId { get; set; } // sm_follid

    [Column("sm_futime")]
    [Display(Name = "FollowUpTime")]
    public virtual string? FollowUpTime { get; set; } // sm_futime

    [Column("sm_fuunit")]
    [Display(Name = "UnitsOfExpiryTime")]
    public virtual string UnitsOfExpiryTime { get; set; } // sm_fuunit

    /// <summary>
    /// As with the other _Calculation_enumdisplay columns, this is read from a column of this exact
    /// name and is not computed from UnitsOfExpiryTime in this class.
    /// </summary>
    [Column("_Calculation_enumdisplay_slcmacts_UnitsOfExpiryTimeDisplayText")]
    [Display(Name = "UnitsOfExpiryTimeDisplayText")]
    public virtual string? UnitsOfExpiryTimeDisplayText { get; set; }

    /// <summary>
    /// Precision 6 with scale 0 allows whole values up to 999,999.
    /// </summary>
    [Column("sm_fuexpy")]
    [Display(Name = "ExpiryTime")]
    public virtual decimal? ExpiryTime { get; set; } // sm_fuexpy (Length: 6,0)

    /// <summary>
    /// EF Core fills this navigation only when the query includes it or the related entity is
    /// otherwise loaded into the context; until then it stays null despite its non-nullable
    /// declaration. The same applies to SystemContact below.
    /// </summary>
    public virtual SalesAccount SalesAccountsSl { get; set; }

    public virtual SystemContact SystemContact { get; set; }

    /// <summary>
    /// NotMapped keeps this property out of the EF Core model, so its Column attribute maps
    /// nothing, and the value is neither loaded from nor saved to slcmacts. It holds only what code
    /// assigns to it in memory.
    /// </summary>
    [Column("_Calculation_joinfield_slcmacts_SystemContact_082f46c1f5044569b131cbbf792d8f4d"), NotMapped]
    [Display(Name = "_Calculation_joinfield_slcmacts_SystemContact_082f46c1f5044569b131cbbf792d8f4d")]
    public virtual string? _Calculation_joinfield_slcmacts_SystemContact_082f46c1f5044569b131cbbf792d8f4d { get; set; }

}

// SalesLookup
[Table("slook")]
[PrimaryKey("RecordId")]
public class SalesLookup
{
    [Column("id")]
    [Key]
    [Display(Name = "RecordId")]
    public virtual int RecordId { get; set; } // id (Primary key)

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; } // datecreated (Length: 16)

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified (Length: 16)

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; } // state

    /// <summary>
    /// TypeCode and Code are required strings. TypeCodeDisplayText below is read from its own
    /// column and is not computed from TypeCode here.
    /// </summary>
    [Column("lk_type")]
    [Display(Name = "TypeCode")]
    public virtual string TypeCode { get; set; } // lk_type

    [Column("_Calculation_enumdisplay_slook_TypeCodeDisplayText")]
    [Display(Name = "TypeCodeDisplayText")]
    public virtual string? TypeCodeDisplayText { get; set; }

    [Column("lk_code")]
    [Display(Name = "Code")]
    public virtual string Code { get; set; } // lk_code

    [Column("lk_desc")]
    [Display(Name = "Description")]
    public virtual string? Description { get; set; } // lk_desc

    [Column("lk_resv")]
    [Display(Name = "ReservedCodeIndicator")]
    public virtual bool? ReservedCodeIndicator { get; set; } // lk_resv

    /// <summary>
    /// Four collections of the same SalesAccount type point at this lookup. For EF Core to tell the
    /// relationships apart, each must pair with a distinct inverse navigation or foreign key on
    /// SalesAccount. Like any navigation, they stay unloaded unless included or loaded explicitly.
    /// </summary>
    public virtual ICollection<SalesAccount> CreditManagementCustomers { get; set; }

    public virtual ICollection<SalesAccount> RegionCustomerAccounts { get; set; }

    public virtual ICollection<SalesAccount> TerritoryCustomerAccounts { get; set; }

    public virtual ICollection<SalesAccount> TypeCustomerAccounts { get; set; }

}
