/*
 * Maps one row of table wp32ea to an Entity Framework Core entity: a tax year, twelve nullable
 * monthly allowance amounts, a memo, and record and audit columns. Column attributes bind each
 * property to its stored name. The class has no logic, and nothing here makes the monthly amounts
 * agree with one another.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection.Emit;


#nullable disable

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is named twice, by PrimaryKey here and by Key on RecordId, so both must keep naming
    /// the same property.
    /// </summary>
    [Table("wp32ea")]
    [PrimaryKey(nameof(ZalreZa.OData.Company.Models.PayrollEmpAllowance.RecordId))]
    public class PayrollEmpAllowance
    {
		/// <summary>
		/// EF Core's convention treats an int key with no other setting as generated by the
		/// database on insert, so new rows normally leave it at zero.
		/// </summary>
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
		/// Stored as text, so filtering or ordering by year compares strings rather than numbers.
		/// </summary>
		[Column("wpe_year")] 
		[Display(Name = "TaxYear")] 
        public virtual string TaxYear { get; set; }
		/// <summary>
		/// Each month has its own nullable column instead of a collection, so a yearly total must
		/// add all twelve and choose how to treat null. For example, 100, null and 50 with the rest
		/// null gives 150 only if null is coalesced to 0.
		/// </summary>
		[Column("wpe_eamt1")] 
		[Display(Name = "EmpAllowanceMonth1")] 
        public virtual decimal? EmpAllowanceMonth1 { get; set; }
		[Column("wpe_eamt2")] 
		[Display(Name = "EmpAllowanceMonth2")] 
        public virtual decimal? EmpAllowanceMonth2 { get; set; }
		[Column("wpe_eamt3")] 
		[Display(Name = "EmpAllowanceMonth3")] 
        public virtual decimal? EmpAllowanceMonth3 { get; set; }
		[Column("wpe_eamt4")] 
		[Display(Name = "EmpAllowanceMonth4")] 
        public virtual decimal? EmpAllowanceMonth4 { get; set; }
		[Column("wpe_eamt5")] 
		[Display(Name = "EmpAllowanceMonth5")] 
        public virtual decimal? EmpAllowanceMonth5 { get; set; }
		[Column("wpe_eamt6")] 
		[Display(Name = "EmpAllowanceMonth6")] 
        public virtual decimal? EmpAllowanceMonth6 { get; set; }
		[Column("wpe_eamt7")] 
		[Display(Name = "EmpAllowanceMonth7")] 
        public virtual decimal? EmpAllowanceMonth7 { get; set; }
		[Column("wpe_eamt8")] 
		[Display(Name = "EmpAllowanceMonth8")] 
        public virtual decimal? EmpAllowanceMonth8 { get; set; }
		[Column("wpe_eamt9")] 
		[Display(Name = "EmpAllowanceMonth9")] 
        public virtual decimal? EmpAllowanceMonth9 { get; set; }
		[Column("wpe_eamt10")] 
		[Display(Name = "EmpAllowanceMonth10")] 
        public virtual decimal? EmpAllowanceMonth10 { get; set; }
		[Column("wpe_eamt11")] 
		[Display(Name = "EmpAllowanceMonth11")] 
        public virtual decimal? EmpAllowanceMonth11 { get; set; }
		[Column("wpe_eamt12")] 
		[Display(Name = "EmpAllowanceMonth12")] 
        public virtual decimal? EmpAllowanceMonth12 { get; set; }
		/// <summary>
		/// The date and time are split into a nullable DateTime and a separate string, so a full
		/// timestamp needs the string parsed in whatever format its writers used.
		/// </summary>
		[Column("sq_crdate")] 
		[Display(Name = "CreationDate")] 
        public virtual DateTime? CreationDate { get; set; }
		[Column("sq_crtime")] 
		[Display(Name = "CreationTime")] 
        public virtual string CreationTime { get; set; }
		[Column("sq_cruser")] 
		[Display(Name = "CreationUser")] 
        public virtual string CreationUser { get; set; }
		[Column("sq_amdate")] 
		[Display(Name = "AmendmentDate")] 
        public virtual DateTime? AmendmentDate { get; set; }
		[Column("sq_amtime")] 
		[Display(Name = "AmendmentTime")] 
        public virtual string AmendmentTime { get; set; }
		[Column("sq_amuser")] 
		[Display(Name = "AmendmentUser")] 
        public virtual string AmendmentUser { get; set; }
		[Column("wpe_memo")] 
		[Display(Name = "Memo")] 
        public virtual string Memo { get; set; }
    }
}
