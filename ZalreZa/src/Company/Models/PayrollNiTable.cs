/*
 * Maps each row of the wnitb table to a PayrollNiTable entity for Entity Framework Core, keyed on
 * RecordId. Past the shared identity, timestamp and status columns, a row holds an NiNumber, three
 * period earnings levels and a set of employer and employee rates, one pair per letter code. Every
 * payroll value here is a nullable decimal, so a row can leave any rate or level unset. The class
 * holds no logic: each value is read and written exactly as stored, and any lookup by letter code
 * or period happens outside this class.
 */
namespace ZalreZa.OData.Company.Models;

using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table, PrimaryKey and the Key attribute below all point to RecordId, so it is the only key EF
/// Core uses to track and update a row.
/// </summary>
[Table("wnitb"), PrimaryKey(nameof(RecordId))]
public class PayrollNiTable
{
	[Column("id")]
	[Display(Name = "RecordId")]
    [Key]
	public virtual int RecordId { get; set; }
																													
	[Column("datecreated")]
	[Display(Name = "RecordCreationDate")]
    
	public virtual DateTime RecordCreationDate { get; set; }
																													
	[Column("datemodified")]
	[Display(Name = "RecordLastModifiedDate")]
    
	public virtual DateTime RecordLastModifiedDate { get; set; }
																													
	[Column("state")]
	[Display(Name = "RecordStatus")]
    
	public virtual short RecordStatus { get; set; }
																													
	/// <summary>
	/// Stored as a nullable decimal rather than a string, so it compares and sorts numerically.
	/// </summary>
	[Column("wt_number")]
	[Display(Name = "NiNumber")]
    
	public virtual decimal? NiNumber { get; set; }
																													
	/// <summary>
	/// Weekly, monthly and annual levels are three independent columns; nothing in this class
	/// derives one from another, so each must be set on its own.
	/// </summary>
	[Column("wt_weekly")]
	[Display(Name = "WeeklyEarningsLvl")]
    
	public virtual decimal? WeeklyEarningsLvl { get; set; }
																													
	[Column("wt_monthly")]
	[Display(Name = "MonthlyEarningsLvl")]
    
	public virtual decimal? MonthlyEarningsLvl { get; set; }
																													
	[Column("wt_annual")]
	[Display(Name = "AnnualEarningsLvl")]
    
	public virtual decimal? AnnualEarningsLvl { get; set; }
																													
	/// <summary>
	/// Employer rate columns follow wt_ plus a letter plus er, and employee rate columns use the
	/// same letter with ee; this class declares 17 such letter pairs.
	/// </summary>
	[Column("wt_aer")]
	[Display(Name = "EmployersCodeARate")]
    
	public virtual decimal? EmployersCodeARate { get; set; }
																													
	[Column("wt_ber")]
	[Display(Name = "EmployersCodeBRate")]
    
	public virtual decimal? EmployersCodeBRate { get; set; }
																													
	[Column("wt_cer")]
	[Display(Name = "EmployersCodeCRate")]
    
	public virtual decimal? EmployersCodeCRate { get; set; }
																													
	[Column("wt_der")]
	[Display(Name = "EmployersCodeDRate")]
    
	public virtual decimal? EmployersCodeDRate { get; set; }
																													
	[Column("wt_eer")]
	[Display(Name = "EmployersCodeERate")]
    
	public virtual decimal? EmployersCodeERate { get; set; }
																													
	[Column("wt_fer")]
	[Display(Name = "EmployersCodeFRate")]
    
	public virtual decimal? EmployersCodeFRate { get; set; }
																													
	/// <summary>
	/// The g columns are exposed as SpareEmployer3 and SpareEmployee3 instead of following the
	/// EmployersCode/EmployeesCode naming, so code that builds a property name from a letter will
	/// not find them.
	/// </summary>
	[Column("wt_ger")]
	[Display(Name = "SpareEmployer3")]
    
	public virtual decimal? SpareEmployer3 { get; set; }
																													
	/// <summary>
	/// The s employer rate closes the employer block that runs from a to s, before the matching
	/// employees block starts.
	/// </summary>
	[Column("wt_ser")]
	[Display(Name = "EmployersCodeSRate")]
    
	public virtual decimal? EmployersCodeSRate { get; set; }
																													
	[Column("wt_aee")]
	[Display(Name = "EmployeesCodeARate")]
    
	public virtual decimal? EmployeesCodeARate { get; set; }
																													
	[Column("wt_bee")]
	[Display(Name = "EmployeesCodeBRate")]
    
	public virtual decimal? EmployeesCodeBRate { get; set; }
																													
	[Column("wt_cee")]
	[Display(Name = "EmployeesCodeCRate")]
    
	public virtual decimal? EmployeesCodeCRate { get; set; }
																													
	[Column("wt_dee")]
	[Display(Name = "EmployeesCodeDRate")]
    
	public virtual decimal? EmployeesCodeDRate { get; set; }
																													
	[Column("wt_eee")]
	[Display(Name = "EmployeesCodeERate")]
    
	public virtual decimal? EmployeesCodeERate { get; set; }
																													
	[Column("wt_fee")]
	[Display(Name = "EmployeesCodeFRate")]
    
	public virtual decimal? EmployeesCodeFRate { get; set; }
																													
	[Column("wt_gee")]
	[Display(Name = "SpareEmployee3")]
    
	public virtual decimal? SpareEmployee3 { get; set; }
																													
	[Column("wt_see")]
	[Display(Name = "EmployeesCodeSRate")]
    
	public virtual decimal? EmployeesCodeSRate { get; set; }
																													
	/// <summary>
	/// From here on each employer column is directly followed by its employee counterpart, unlike
	/// the separate employer and employee blocks above.
	/// </summary>
	[Column("wt_jer")]
	[Display(Name = "EmployersCodeJRate")]
    
	public virtual decimal? EmployersCodeJRate { get; set; }
																													
	[Column("wt_jee")]
	[Display(Name = "EmployeesCodeJRate")]
    
	public virtual decimal? EmployeesCodeJRate { get; set; }
																													
	[Column("wt_ler")]
	[Display(Name = "EmployersCodeLRate")]
    
	public virtual decimal? EmployersCodeLRate { get; set; }
																													
	[Column("wt_lee")]
	[Display(Name = "EmployeesCodeLRate")]
    
	public virtual decimal? EmployeesCodeLRate { get; set; }
																													
	[Column("wt_zer")]
	[Display(Name = "EmployersCodeZRate")]
    
	public virtual decimal? EmployersCodeZRate { get; set; }
																													
	[Column("wt_zee")]
	[Display(Name = "EmployeesCodeZRate")]
    
	public virtual decimal? EmployeesCodeZRate { get; set; }
																													
	[Column("wt_her")]
	[Display(Name = "EmployersCodeHRate")]
    
	public virtual decimal? EmployersCodeHRate { get; set; }
																													
	[Column("wt_hee")]
	[Display(Name = "EmployeesCodeHRate")]
    
	public virtual decimal? EmployeesCodeHRate { get; set; }
																													
	[Column("wt_ier")]
	[Display(Name = "EmployersCodeIRate")]
    
	public virtual decimal? EmployersCodeIRate { get; set; }
																													
	[Column("wt_iee")]
	[Display(Name = "EmployeesCodeIRate")]
    
	public virtual decimal? EmployeesCodeIRate { get; set; }
																													
	[Column("wt_mer")]
	[Display(Name = "EmployersCodeMRate")]
    
	public virtual decimal? EmployersCodeMRate { get; set; }
																													
	[Column("wt_mee")]
	[Display(Name = "EmployeesCodeMRate")]
    
	public virtual decimal? EmployeesCodeMRate { get; set; }
																													
	[Column("wt_ver")]
	[Display(Name = "EmployersCodeVRate")]
    
	public virtual decimal? EmployersCodeVRate { get; set; }
																													
	[Column("wt_vee")]
	[Display(Name = "EmployeesCodeVRate")]
    
	public virtual decimal? EmployeesCodeVRate { get; set; }
																													
	[Column("wt_ner")]
	[Display(Name = "EmployersCodeNRate")]
    
	public virtual decimal? EmployersCodeNRate { get; set; }
																													
	[Column("wt_nee")]
	[Display(Name = "EmployeesCodeNRate")]
    
	public virtual decimal? EmployeesCodeNRate { get; set; }
																													
	[Column("wt_ker")]
	[Display(Name = "EmployersCodeKRate")]
    
	public virtual decimal? EmployersCodeKRate { get; set; }
																													
	/// <summary>
	/// K is the last pair; adding a letter means adding both an er and an ee property whose Column
	/// names follow the same pattern.
	/// </summary>
	[Column("wt_kee")]
	[Display(Name = "EmployeesCodeKRate")]
    
	public virtual decimal? EmployeesCodeKRate { get; set; }
}
