/*
 * Maps each row of the wnxtra table to a PayrollEmployeeExtra entity for Entity Framework Core.
 * The first four columns carry record identity, timestamps and status, and the rest hold
 * employee-level payroll values tied to a row by EmployeeReference and PayrollGroupCode.
 */
namespace ZalreZa.OData.Company.Models;

using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// The Table/PrimaryKey attributes and Key on RecordId all name the same single column, so RecordId
/// alone must identify a row.
/// </summary>
[Table("wnxtra"), PrimaryKey(nameof(RecordId))]
public class PayrollEmployeeExtra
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
																													
	[Column("wnx_ref")]
	[Display(Name = "EmployeeReference")]
    
	public virtual string EmployeeReference { get; set; }
																													
	[Column("wnx_group")]
	[Display(Name = "PayrollGroupCode")]
    
	public virtual string PayrollGroupCode { get; set; }
																													
	[Column("wnx_rtistr")]
	[Display(Name = "RtiRandomStr")]
    
	public virtual string RtiRandomStr { get; set; }
																													
	/// <summary>
	/// The three Spbp properties are nullable, so an unset column reads as null; callers must treat
	/// null apart from zero or false.
	/// </summary>
	[Column("wnx_spbpni")]
	[Display(Name = "SpbpNiToDate")]
    
	public virtual decimal? SpbpNiToDate { get; set; }
																													
	[Column("wnx_spbpnp")]
	[Display(Name = "SpbpToDateThisPeriod")]
    
	public virtual decimal? SpbpToDateThisPeriod { get; set; }
																													
	[Column("wnx_miscar")]
	[Display(Name = "SpbpNiMiscarriage")]
    
	public virtual bool? SpbpNiMiscarriage { get; set; }
}
