/*
 * Maps one row of table wp32py to an Entity Framework Core entity holding a payment record. It
 * stores a company code, a tax year, a week and month range, the payment date, amount and
 * reference, NetTax and NetNic figures, an allowance amount, a levy amount, a memo and audit
 * columns. Column attributes, not declaration order, tie each property to its stored name.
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
    [Table("wp32py")]
    [PrimaryKey(nameof(ZalreZa.OData.Company.Models.PayrollP32Payment.RecordId))]
    public class PayrollP32Payment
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
		[Column("wpy_comp")] 
		[Display(Name = "CompanyCode")] 
        public virtual string CompanyCode { get; set; }
		[Column("wpy_year")] 
		[Display(Name = "TaxYear")] 
        public virtual string TaxYear { get; set; }
		/// <summary>
		/// Week and the month bounds are nullable decimals rather than integers, so callers compare
		/// or convert them as decimals and must handle null.
		/// </summary>
		[Column("wpy_week")] 
		[Display(Name = "Week")] 
        public virtual decimal? Week { get; set; }
		[Column("wpy_frmonth")] 
		[Display(Name = "FromMonth")] 
        public virtual decimal? FromMonth { get; set; }
		/// <summary>
		/// This date is nullable, so a row can exist with no payment date, and PaymentAmount is set
		/// independently of it.
		/// </summary>
		[Column("wpy_dtepd")] 
		[Display(Name = "DatePaymentMade")] 
        public virtual DateTime? DatePaymentMade { get; set; }
		[Column("wpy_amntpd")] 
		[Display(Name = "PaymentAmount")] 
        public virtual decimal? PaymentAmount { get; set; }
		[Column("wpy_ref")] 
		[Display(Name = "Reference")] 
        public virtual string Reference { get; set; }
		[Column("wpy_memo")] 
		[Display(Name = "Memo")] 
        public virtual string Memo { get; set; }
		[Column("wpy_nettax")] 
		[Display(Name = "NetTax")] 
        public virtual decimal? NetTax { get; set; }
		[Column("wpy_netnic")] 
		[Display(Name = "NetNic")] 
        public virtual decimal? NetNic { get; set; }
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
		/// <summary>
		/// This property pairs with FromMonth despite being declared later. Nothing in this class
		/// checks that it is not below FromMonth.
		/// </summary>
		[Column("wpy_tomonth")] 
		[Display(Name = "ToMonth")] 
        public virtual decimal? ToMonth { get; set; }
		/// <summary>
		/// Null is distinct from zero here, so totals that include this or ApprLevyDue need
		/// coalescing: in C#, null plus 25 on decimal? yields null.
		/// </summary>
		[Column("wpy_eaamnt")] 
		[Display(Name = "EmpAllowance")] 
        public virtual decimal? EmpAllowance { get; set; }
		[Column("wpy_lvdue")] 
		[Display(Name = "ApprLevyDue")] 
        public virtual decimal? ApprLevyDue { get; set; }
    }
}
