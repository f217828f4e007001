/*
 * Maps each row of the jwipr table to an Entity Framework Core entity: every scalar property is
 * bound by a Column attribute to one column, and RecordId, bound to id, is the single key. EF Core
 * reads a row into these properties on query and writes them back on SaveChanges, and the class
 * itself holds no logic or validation. Apart from RecordId, the two record dates and RecordStatus,
 * every value-typed column is nullable, so an empty database value reads as null rather than zero
 * or false. The trailing navigation properties carry no mapping attributes, so how they join to
 * other tables is configured outside this class. Every member is virtual, which lets EF Core
 * lazy-loading proxies override them when that feature is enabled.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
		/// <summary>
		/// Work In Progress
		/// </summary>
		[Table("jwipr")]
		[PrimaryKey("RecordId")]

		    public class CostingWorkInProgress
			{
                /// <summary>
                /// Record Id
                /// </summary>

                [Display(Name="RecordId")]

                [Key]
                [Column("id")]
                public virtual int RecordId { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="RecordCreationDate")]

                [Column("datecreated")]
                public virtual System.DateTime RecordCreationDate { get; set; }

                /// <summary>
                /// Date Last Modified
                /// </summary>

                [Display(Name="RecordLastModifiedDate")]

                [Column("datemodified")]
                public virtual System.DateTime RecordLastModifiedDate { get; set; }

                /// <summary>
                /// Record Status (Obsolete)
                /// </summary>

                [Display(Name="RecordStatus")]

                [Column("state")]
                public virtual short RecordStatus { get; set; }

                /// <summary>
                /// Job Document/Number
                /// </summary>

                [Display(Name="JobNumber")]

                [Column("jw_cstdoc")]
                public virtual string JobNumber { get; set; }

                /// <summary>
                /// Job Phase Reference
                /// </summary>

                [Display(Name="Phase")]

                [Column("jw_phase")]
                public virtual string Phase { get; set; }

                /// <summary>
                /// Line Reference Number
                /// </summary>

                [Display(Name="LineNumber")]

                [Column("jw_line")]
                public virtual string LineNumber { get; set; }

                /// <summary>
                /// Cost Code
                /// </summary>

                [Display(Name="CostCode")]

                [Column("jw_ccode")]
                public virtual string CostCode { get; set; }

                /// <summary>
                /// Frame Work Profile
                /// </summary>

                [Display(Name="Framework")]

                [Column("jw_profile")]
                public virtual string Framework { get; set; }

                /// <summary>
                /// Cost Rate
                /// </summary>

                [Display(Name="CostRate")]

                [Column("jw_rate")]
                public virtual decimal? CostRate { get; set; }

                /// <summary>
                /// Sales Code Id
                /// </summary>

                [Display(Name="SalesCodeId")]

                [Column("jw_scode")]
                public virtual string SalesCodeId { get; set; }

                /// <summary>
                /// Purchase Code
                /// </summary>

                [Display(Name="PurchaseCode")]

                [Column("jw_pcode")]
                public virtual string PurchaseCode { get; set; }

                /// <summary>
                /// Batch Number
                /// </summary>

                [Display(Name="BatchNumber")]

                [Column("jw_batch")]
                public virtual string BatchNumber { get; set; }

                /// <summary>
                /// Cost Type
                /// </summary>

                [Display(Name="CostType")]

                [Column("jw_csttype")]
                public virtual decimal? CostType { get; set; }

                /// <summary>
                /// Cost Type
                /// </summary>

                [Display(Name="CostTypeDisplayText")]

                [Column("_Calculation_enumdisplay_jwipr_CostTypeDisplayText")]
                public virtual string CostTypeDisplayText { get; set; }

                /// <summary>
                /// Description
                /// </summary>

                [Display(Name="Description")]

                [Column("jw_desc")]
                public virtual string Description { get; set; }

                /// <summary>
                /// Trans Type
                /// </summary>

                [Display(Name="TransType")]

                [Column("jw_trtype")]
                public virtual decimal? TransType { get; set; }

                /// <summary>
                /// Trans Type
                /// </summary>

                [Display(Name="TransTypeDisplayText")]

                [Column("_Calculation_enumdisplay_jwipr_TransTypeDisplayText")]
                public virtual string TransTypeDisplayText { get; set; }

                /// <summary>
                /// Transaction Date
                /// </summary>

                [Display(Name="Date")]

                [Column("jw_trdate")]
                public virtual Nullable<System.DateTime> Date { get; set; }

                /// <summary>
                /// Transaction Reference
                /// </summary>

                [Display(Name="Reference")]

                [Column("jw_trref")]
                public virtual string Reference { get; set; }

                /// <summary>
                /// Transaction Comment
                /// </summary>

                [Display(Name="Comment")]

                [Column("jw_comment")]
                public virtual string Comment { get; set; }

                /// <summary>
                /// Quantity
                /// </summary>

                [Display(Name="Quantity")]

                [Column("jw_qty")]
                public virtual decimal? Quantity { get; set; }

                /// <summary>
                /// Cost Unit
                /// </summary>

                [Display(Name="CostUnit")]

                [Column("jw_cstunit")]
                public virtual decimal? CostUnit { get; set; }

                /// <summary>
                /// Value
                /// </summary>

                [Display(Name="Value")]

                [Column("jw_value")]
                public virtual decimal? Value { get; set; }

                /// <summary>
                /// Overhead Value
                /// </summary>

                [Display(Name="OverheadValue")]

                [Column("jw_ohead")]
                public virtual decimal? OverheadValue { get; set; }

                /// <summary>
                /// Year Of Transaction
                /// </summary>

                [Display(Name="YearOfTransaction")]

                [Column("jw_year")]
                public virtual decimal? YearOfTransaction { get; set; }

                /// <summary>
                /// Year Period
                /// </summary>

                [Display(Name="Period")]

                [Column("jw_period")]
                public virtual decimal? Period { get; set; }

                /// <summary>
                /// Payroll Group
                /// </summary>

                [Display(Name="PayrollGroupCode")]

                [Column("jw_wgrup")]
                public virtual string PayrollGroupCode { get; set; }

                /// <summary>
                /// Payroll Week Ending
                /// </summary>

                [Display(Name="PayrollPeriod")]

                [Column("jw_wgper")]
                public virtual decimal? PayrollPeriod { get; set; }

                /// <summary>
                /// Payroll Employee
                /// </summary>

                [Display(Name="PayrollEmployeeReference")]

                [Column("jw_wgemp")]
                public virtual string PayrollEmployeeReference { get; set; }

                /// <summary>
                /// Payroll Payment
                /// </summary>

                [Display(Name="PayrollPaymentCode")]

                [Column("jw_wgpay")]
                public virtual string PayrollPaymentCode { get; set; }

                /// <summary>
                /// Purchase Account Code
                /// </summary>

                [Display(Name="PurchaseAccountCode")]

                [Column("jw_placc")]
                public virtual string PurchaseAccountCode { get; set; }

                /// <summary>
                /// Stock Reference
                /// </summary>

                [Display(Name="StockReference")]

                [Column("jw_stref")]
                public virtual string StockReference { get; set; }

                /// <summary>
                /// Stock Warehouse Reference
                /// </summary>

                [Display(Name="StockWarehouseReference")]

                [Column("jw_stwh")]
                public virtual string StockWarehouseReference { get; set; }

                /// <summary>
                /// Sub-Contractor Code
                /// </summary>

                [Display(Name="SubcontractorCode")]

                [Column("jw_subcnt")]
                public virtual string SubcontractorCode { get; set; }

                /// <summary>
                /// Requisition
                /// </summary>

                [Display(Name="RequisitionDocument")]

                [Column("jw_reqdoc")]
                public virtual string RequisitionDocument { get; set; }

                /// <summary>
                /// Allow For Invoicing Doc
                /// </summary>

                [Display(Name="InvoiceDoc")]

                [Column("jw_invdoc")]
                public virtual string InvoiceDoc { get; set; }

                /// <summary>
                /// Sales Origin Doc No
                /// </summary>

                [Display(Name="SopDocumentNumber")]

                [Column("jw_docdoc")]
                public virtual string SopDocumentNumber { get; set; }

                /// <summary>
                /// Purchase Origin Doc No
                /// </summary>

                [Display(Name="PopDoc")]

                [Column("jw_podoc")]
                public virtual string PopDoc { get; set; }

                /// <summary>
                /// Matched To Delivery Reference
                /// </summary>

                [Display(Name="MatchReference")]

                [Column("jw_match")]
                public virtual string MatchReference { get; set; }

                /// <summary>
                /// Cost Confirmed
                /// </summary>

                [Display(Name="CostConfirmed")]

                [Column("jw_confirm")]
                public virtual Nullable<bool> CostConfirmed { get; set; }

                /// <summary>
                /// Cost Allocated
                /// </summary>

                [Display(Name="Allocated")]

                [Column("jw_alloc")]
                public virtual Nullable<bool> Allocated { get; set; }

                /// <summary>
                /// Transferred Production
                /// </summary>

                [Display(Name="TransferredToWg")]

                [Column("jw_trf2wg")]
                public virtual Nullable<bool> TransferredToWg { get; set; }

                /// <summary>
                /// Batch/Serial Nos
                /// </summary>

                [Display(Name="BatchSerialNos")]

                [Column("jw_btchser")]
                public virtual string BatchSerialNos { get; set; }

                /// <summary>
                /// Memo
                /// </summary>

                [Display(Name="Memo")]

                [Column("sq_memo")]
                public virtual string Memo { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="DateCreated")]

                [Column("sq_crdate")]
                public virtual Nullable<System.DateTime> DateCreated { get; set; }

                /// <summary>
                /// Time Created
                /// </summary>

                [Display(Name="TimeCreated")]

                [Column("sq_crtime")]
                public virtual string TimeCreated { get; set; }

                /// <summary>
                /// User Created
                /// </summary>

                [Display(Name="UserCreated")]

                [Column("sq_cruser")]
                public virtual string UserCreated { get; set; }

                /// <summary>
                /// Date Amended
                /// </summary>

                [Display(Name="DateLastAmendment")]

                [Column("sq_amdate")]
                public virtual Nullable<System.DateTime> DateLastAmendment { get; set; }

                /// <summary>
                /// Time Amended
                /// </summary>

                [Display(Name="TimeLastAmendment")]

                [Column("sq_amtime")]
                public virtual string TimeLastAmendment { get; set; }

                /// <summary>
                /// User Amended
                /// </summary>

                [Display(Name="UserLastAmendment")]

                [Column("sq_amuser")]
                public virtual string UserLastAmendment { get; set; }

                /// <summary>
                /// Doc/Sales Line Number
                /// </summary>

                [Display(Name="PurchaseOrderLineNumber")]

                [Column("jw_dcline")]
                public virtual decimal? PurchaseOrderLineNumber { get; set; }

                /// <summary>
                /// From Bill of Materials
                /// </summary>

                [Display(Name="FromBom")]

                [Column("jw_frbom")]
                public virtual Nullable<bool> FromBom { get; set; }

                /// <summary>
                /// Work Order Doc
                /// </summary>

                [Display(Name="WorksOrderDocument")]

                [Column("jw_wodoc")]
                public virtual string WorksOrderDocument { get; set; }

                /// <summary>
                /// Current Period Tax
                /// </summary>

                [Display(Name="ThisPeriodTax")]

                [Column("jw_ptax")]
                public virtual Nullable<bool> ThisPeriodTax { get; set; }

                /// <summary>
                /// Current Year Tax
                /// </summary>

                [Display(Name="ThisYearTax")]

                [Column("jw_ytax")]
                public virtual Nullable<bool> ThisYearTax { get; set; }

                /// <summary>
                /// Job Line Rec Id
                /// </summary>

                [Display(Name="JobDetailId")]

                [Column("jw_jclinid")]
                public virtual Nullable<int> JobDetailId { get; set; }

                /// <summary>
                /// Reference navigations like this one stay null after a plain query. EF Core fills
                /// them only when the query uses Include, when they are loaded explicitly, or when
                /// lazy-loading proxies are on. No ForeignKey attribute names a scalar column for
                /// this property, so its join key comes from the model configuration or, without
                /// that, from EF Core naming conventions.
                /// </summary>
                public virtual CostingCostCodeRate CostingCostCodeRate { get; set; }
                /// <summary>
                /// Assigning a tracked header here lets EF Core write the header's key into the
                /// relationship's dependent column on SaveChanges. Assigning null severs the
                /// relationship from this side.
                /// </summary>
                public virtual CostingJobHeader CostingJobHeader { get; set; }
                /// <summary>
                /// The property name matches its type name, and convention-derived key names are
                /// built from it. Renaming the property or the type can therefore change which
                /// column EF Core expects, unless the relationship is configured explicitly.
                /// </summary>
                public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }
                /// <summary>
                /// Each navigation loads independently: an Include of the supplier code does not
                /// bring in the purchase account. A query that reads both must include each one.
                /// </summary>
                public virtual PurchaseAccount PurchaseAccount { get; set; }
                /// <summary>
                /// Each Include adds a join to the generated SQL, and several at once widen every
                /// returned row. Include only the navigations a caller actually reads.
                /// </summary>
                public virtual SalesCode SalesCode { get; set; }
                /// <summary>
                /// StockItem, StockWarehouse and StockPerWarehouse are three separate navigations.
                /// Loading one leaves the others untouched, and each can be null on its own when
                /// its related row is missing or not loaded.
                /// </summary>
                public virtual StockItem StockItem { get; set; }
                /// <summary>
                /// Whether Include uses an inner or an outer join depends on whether the
                /// relationship is configured as required. If it is required, work-in-progress rows
                /// with no matching warehouse drop out of an Include query rather than coming back
                /// with a null navigation.
                /// </summary>
                public virtual StockWarehouse StockWarehouse { get; set; }
                /// <summary>
                /// The property is named Subcontractor while its type is CostingSubcontractor.
                /// Conventions that derive key names from a navigation use the property name, not
                /// the type name, so check this before renaming it.
                /// </summary>
                public virtual CostingSubcontractor Subcontractor { get; set; }
                /// <summary>
                /// With lazy loading enabled, the first read of this property issues its own query.
                /// Reading it in a loop over many rows therefore costs one query per row, which an
                /// Include avoids.
                /// </summary>
                public virtual PayrollEmployee PayrollEmployee { get; set; }
                /// <summary>
                /// As with Subcontractor, the property name PayrollPayment differs from its type
                /// name PayrollPaymentsDeductn. Any convention-built key follows the property name.
                /// </summary>
                public virtual PayrollPaymentsDeductn PayrollPayment { get; set; }
                /// <summary>
                /// This is the only collection navigation in the class, linking one
                /// work-in-progress row to many SOPTransaction rows. It has no initializer, so it
                /// is null on a new instance until EF Core loads it or the caller assigns a
                /// collection. Calling Add before then throws a NullReferenceException.
                /// </summary>
                public virtual System.Collections.Generic.ICollection<SOPTransaction> SOPTransactions { get; set; }
                /// <summary>
                /// Tracking queries keep one instance per key, so every work-in-progress row that
                /// points at the same job detail shares that object. A change made through one row
                /// shows on all of them within the same context.
                /// </summary>
                public virtual CostingJobDetail CostingJobDetail { get; set; }
                /// <summary>
                /// Under AsNoTracking, EF Core does not resolve identities by default. Rows
                /// pointing at the same related row can therefore receive separate copies, and
                /// edits to those copies are not saved.
                /// </summary>
                public virtual StockPerWarehouse StockPerWarehouse { get; set; }
            }
}
