/*
 * Maps the dparm table to an EF Core entity keyed on RecordId that holds purchase order settings.
 * These include the next requisition, uncommitted and purchase order references, nullable option
 * flags, two numeric settings and amendment audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
	[Table("dparm")]
	[PrimaryKey(nameof(RecordId))]
	public class POPParameter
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
		/// The next-reference values are plain nullable strings; nothing in this class generates or
		/// increments them.
		/// </summary>
		[Column("dp_dhref")]
		[Display(Name = "NextRequisition")]
		public virtual string? NextRequisition { get; set; }
		[Column("dp_duref")]
		[Display(Name = "NextUncommittedOrd")]
		public virtual string? NextUncommittedOrd { get; set; }
		[Column("dp_dcref")]
		[Display(Name = "NextPurchaseOrderReference")]
		public virtual string? NextPurchaseOrderReference { get; set; }
		/// <summary>
		/// Option flags are bool?, so a null column stays distinct from false and callers must
		/// choose how to treat it.
		/// </summary>
		[Column("dp_crsprod")]
		[Display(Name = "CreateSuppProduct")]
		public virtual bool? CreateSuppProduct { get; set; }
		[Column("dp_overrpo")]
		[Display(Name = "AllowPoOverride")]
		public virtual bool? AllowPoOverride { get; set; }
		/// <summary>
		/// Only amendment audit columns exist here, split into a date, a time string and a user,
		/// with no creation counterparts like those on POPOrderLine.
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "DateLastAmendment")]
		public virtual DateTime? DateLastAmendment { get; set; }
		[Column("sq_amtime")]
		[Display(Name = "TimeLastAmendment")]
		public virtual string? TimeLastAmendment { get; set; }
		[Column("sq_amuser")]
		[Display(Name = "UserLastAmended")]
		public virtual string? UserLastAmended { get; set; }
		[Column("sq_memo")]
		[Display(Name = "Comments")]
		public virtual string? Comments { get; set; }
		[Column("dp_mref")]
		[Display(Name = "ModelReference")]
		public virtual string? ModelReference { get; set; }
		[Column("dp_noimage")]
		[Display(Name = "DoNotHoldPoImage")]
		public virtual bool? DoNotHoldPoImage { get; set; }
		[Column("dp_prnseq")]
		[Display(Name = "PrintInLineSeq")]
		public virtual bool? PrintInLineSeq { get; set; }
		[Column("dp_deldel")]
		[Display(Name = "DeleteInvoicedPOs")]
		public virtual bool? DeleteInvoicedPOs { get; set; }
		/// <summary>
		/// A month count held as a nullable decimal, so fractional or null values come through
		/// exactly as stored.
		/// </summary>
		[Column("dp_months")]
		[Display(Name = "DisplayLastNoOfMonthsData")]
		public virtual decimal? DisplayLastNoOfMonthsData { get; set; }
		[Column("dp_dorspr")]
		[Display(Name = "AllowDormantForSupProducts")]
		public virtual bool? AllowDormantForSupProducts { get; set; }
		[Column("dp_updcspr")]
		[Display(Name = "UpdateSupplierProduct")]
		public virtual bool? UpdateSupplierProduct { get; set; }
		/// <summary>
		/// SupplierProductOrder is likewise a nullable decimal rather than an integer.
		/// </summary>
		[Column("dp_sprorder")]
		[Display(Name = "SupplierProductOrder")]
		public virtual decimal? SupplierProductOrder { get; set; }

	}
}
