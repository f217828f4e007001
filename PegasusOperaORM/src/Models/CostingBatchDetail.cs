using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// Opera 3 table alias: jbline - POST CostTrackr line detail.
  /// Looks after cost allocations to job from time cards, purchase invoices, payroll transactions, etc.
  /// Incorrectly referred to as 'Cost Trackr Cost Sheet' in Opera 3 code.
  /// </summary>
  [Table("jbline")]
  [DebuggerDisplay("CostingBatchDetail [BatchNumber={BatchNumber}, " +
                                       "JobNumber={JobNumber}, " +
                                       "Phase={Phase}, " +
                                       "LineNumber={LineNumber}]")]
  public class CostingBatchDetail : CoreModelClass
  {
    /// <summary>
    /// Names the fields that the copy request can include or exclude. A new column property needs
    /// an entry here and a matching line in Into, or it will silently not be copied.
    /// </summary>
    public enum Fields
    {
      BatchNumber,
      Comment,
      Cost,
      CostCode,
      CostRate,
      CostType,
      Date,
      DateCreated,
      DateLastAmendment,
      Description,
      JobNumber,
      LineNumber,
      Memo,
      OverheadValue,
      PayrollEmployeeReference,
      PayrollGroupCode,
      PayrollPaymentCode,
      PayrollPeriod,
      Period,
      Phase,
      PurchaseCode,
      Quantity,
      RecordStatus,
      Reference,
      SalesCodeId,
      StockReference,
      StockWarehouseReference,
      SubcontractorCode,
      TimeCreated,
      TimeLastAmendment,
      TranType,
      UserCreated,
      UserLastAmendment,
      Value,
      YearOfTransaction
    }

    /// <summary>
    /// Fluent copy of this line into another record. For example,
    /// CopyRecord().ExceptFields(Fields.LineNumber).AsCostingBatchDetail() copies every listed
    /// field except LineNumber.
    /// </summary>
    public class CostingBatchDetailCopyRecordRequest
    {
      private CostingBatchDetail ParentEntity { get; set; }
      /// <summary>
      /// This property is never read or written in this class.
      /// </summary>
      private CostingBatchDetail TemplateSalesAccount { get; set; }
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();
      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public CostingBatchDetailCopyRecordRequest( CostingBatchDetail entity )
      {
        ParentEntity = entity;
      }

      public CostingBatchDetailCopyRecordRequest WithFields( Fields field, params Fields[] fields )
      {
        // Each call replaces any earlier inclusion list rather than adding to it, so only the most
        // recent WithFields call counts. The required first argument ensures the list is never
        // empty after this call.
        IncludedFields = fields.ToList();
        IncludedFields.Add( field );
        return this;
      }

      public CostingBatchDetailCopyRecordRequest ExceptFields( Fields field, params Fields[] fields )
      {
        // Each call replaces any earlier exclusion list, so only the most recent ExceptFields call
        // counts.
        ExcludedFields = fields.ToList();
        ExcludedFields.Add( field );
        return this;
      }

      /// <summary>
      /// Copies each listed field from the parent into the given record. A field is copied only
      /// when it is not excluded and either no inclusion list was given or the field is on it, so
      /// an exclusion always wins over an inclusion. Properties missing from Fields, such as
      /// RecordId, RecordCreationDate, RecordLastModifiedDate and the navigation properties, are
      /// never copied.
      /// </summary>
      public void Into( CostingBatchDetail template )
      {
        // Every line below follows the same include and exclude test, changing only the field
        // name.
        if ( !ExcludedFields.Contains( Fields.BatchNumber ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.BatchNumber ) ) ) template.BatchNumber = ParentEntity.BatchNumber;
        if ( !ExcludedFields.Contains( Fields.Comment ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Comment ) ) ) template.Comment = ParentEntity.Comment;
        if ( !ExcludedFields.Contains( Fields.Cost ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Cost ) ) ) template.Cost = ParentEntity.Cost;
        if ( !ExcludedFields.Contains( Fields.CostCode ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CostCode ) ) ) template.CostCode = ParentEntity.CostCode;
        if ( !ExcludedFields.Contains( Fields.CostRate ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CostRate ) ) ) template.CostRate = ParentEntity.CostRate;
        if ( !ExcludedFields.Contains( Fields.CostType ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CostType ) ) ) template.CostType = ParentEntity.CostType;
        if ( !ExcludedFields.Contains( Fields.Date ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Date ) ) ) template.Date = ParentEntity.Date;
        if ( !ExcludedFields.Contains( Fields.DateCreated ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.DateCreated ) ) ) template.DateCreated = ParentEntity.DateCreated;
        if ( !ExcludedFields.Contains( Fields.DateLastAmendment ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.DateLastAmendment ) ) ) template.DateLastAmendment = ParentEntity.DateLastAmendment;
        if ( !ExcludedFields.Contains( Fields.Description ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Description ) ) ) template.Description = ParentEntity.Description;
        if ( !ExcludedFields.Contains( Fields.JobNumber ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.JobNumber ) ) ) template.JobNumber = ParentEntity.JobNumber;
        if ( !ExcludedFields.Contains( Fields.LineNumber ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.LineNumber ) ) ) template.LineNumber = ParentEntity.LineNumber;
        if ( !ExcludedFields.Contains( Fields.Memo ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Memo ) ) ) template.Memo = ParentEntity.Memo;
        if ( !ExcludedFields.Contains( Fields.OverheadValue ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.OverheadValue ) ) ) template.OverheadValue = ParentEntity.OverheadValue;
        if ( !ExcludedFields.Contains( Fields.PayrollEmployeeReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PayrollEmployeeReference ) ) ) template.PayrollEmployeeReference = ParentEntity.PayrollEmployeeReference;
        if ( !ExcludedFields.Contains( Fields.PayrollGroupCode ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PayrollGroupCode ) ) ) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
        if ( !ExcludedFields.Contains( Fields.PayrollPaymentCode ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PayrollPaymentCode ) ) ) template.PayrollPaymentCode = ParentEntity.PayrollPaymentCode;
        if ( !ExcludedFields.Contains( Fields.PayrollPeriod ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PayrollPeriod ) ) ) template.PayrollPeriod = ParentEntity.PayrollPeriod;
        if ( !ExcludedFields.Contains( Fields.Period ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Period ) ) ) template.Period = ParentEntity.Period;
        if ( !ExcludedFields.Contains( Fields.Phase ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Phase ) ) ) template.Phase = ParentEntity.Phase;
        if ( !ExcludedFields.Contains( Fields.PurchaseCode ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PurchaseCode ) ) ) template.PurchaseCode = ParentEntity.PurchaseCode;
        if ( !ExcludedFields.Contains( Fields.Quantity ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Quantity ) ) ) template.Quantity = ParentEntity.Quantity;
        if ( !ExcludedFields.Contains( Fields.RecordStatus ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus ) ) ) template.RecordStatus = ParentEntity.RecordStatus;
        if ( !ExcludedFields.Contains( Fields.Reference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Reference ) ) ) template.Reference = ParentEntity.Reference;
        if ( !ExcludedFields.Contains( Fields.SalesCodeId ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SalesCodeId ) ) ) template.SalesCodeId = ParentEntity.SalesCodeId;
        if ( !ExcludedFields.Contains( Fields.StockReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.StockReference ) ) ) template.StockReference = ParentEntity.StockReference;
        if ( !ExcludedFields.Contains( Fields.StockWarehouseReference ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.StockWarehouseReference ) ) ) template.StockWarehouseReference = ParentEntity.StockWarehouseReference;
        if ( !ExcludedFields.Contains( Fields.SubcontractorCode ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SubcontractorCode ) ) ) template.SubcontractorCode = ParentEntity.SubcontractorCode;
        if ( !ExcludedFields.Contains( Fields.TimeCreated ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.TimeCreated ) ) ) template.TimeCreated = ParentEntity.TimeCreated;
        if ( !ExcludedFields.Contains( Fields.TimeLastAmendment ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.TimeLastAmendment ) ) ) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
        if ( !ExcludedFields.Contains( Fields.TranType ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.TranType ) ) ) template.TranType = ParentEntity.TranType;
        if ( !ExcludedFields.Contains( Fields.UserCreated ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.UserCreated ) ) ) template.UserCreated = ParentEntity.UserCreated;
        if ( !ExcludedFields.Contains( Fields.UserLastAmendment ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.UserLastAmendment ) ) ) template.UserLastAmendment = ParentEntity.UserLastAmendment;
        if ( !ExcludedFields.Contains( Fields.Value ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Value ) ) ) template.Value = ParentEntity.Value;
        if ( !ExcludedFields.Contains( Fields.YearOfTransaction ) && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.YearOfTransaction ) ) ) template.YearOfTransaction = ParentEntity.YearOfTransaction;
      }

      public CostingBatchDetail AsCostingBatchDetail()
      {
        // When the parent is attached to a context, the copy is created through that context. A
        // detached parent gives a bare instance with no defaults and no RecordId, so any field
        // left out of the copy stays null or zero.
        var result = ParentEntity.ParentContext != null ? ( ( CompanyDatabase )ParentEntity.ParentContext ).GetNewCostingBatchDetail( false, true ) : new CostingBatchDetail();
        // Into runs after creation, so copied fields overwrite whatever the new record was given
        // when it was created.
        Into( result );
        return result;
      }
    }

    /// <summary>
    /// Instance and static forms return the same name, so code holding only the type can still find
    /// the table.
    /// </summary>
    public override string GetTableName() { return GetDatabaseTableName(); }

    public static new string GetDatabaseTableName() { return "jbline"; }

    private CostingJobDetail __CostingJobDetail = null;
    private bool __FetchedCostingJobDetail = false;

    public CostingBatchDetail()
    {
    }

    /// <summary>
    /// Defaults are applied before the record id, and ParentContext is set first so that lazy
    /// lookups on the new record can use it.
    /// </summary>
    public CostingBatchDetail( CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId )
    {
      ParentContext = parentContext;
      if ( setDefaultValues )
        SetDefaultValues();
      if ( setRecordNewId )
        SetNewRecordId();
    }

    /// <summary>
    /// Only the string columns and the audit fields are set here. Decimal columns keep 0 and the
    /// nullable dates (Date, DateCreated, DateLastAmendment) stay null.
    /// </summary>
    public void SetDefaultValues()
    {
      // Initialize all non-nullable model class fields with default values.
      BatchNumber = "";

      JobNumber = "";

      Phase = "";

      LineNumber = "";

      CostCode = "";

      SalesCodeId = "";

      PurchaseCode = "";

      Description = "";

      Reference = "";

      PayrollGroupCode = "";

      PayrollEmployeeReference = "";

      PayrollPaymentCode = "";

      StockReference = "";

      StockWarehouseReference = "";

      SubcontractorCode = "";

      Comment = "";

      Memo = "";

      TimeCreated = "";

      UserCreated = "";

      TimeLastAmendment = "";

      UserLastAmendment = "";


      // Both audit dates are taken from the same helper, so a new record starts with its created
      // and modified dates set, which the OperaRequired checks on those columns demand.
      RecordCreationDate = Now();

      RecordLastModifiedDate = Now();
      // 1 reads back as RecordStatusTypes.Active.
      RecordStatus = 1;
    }

    internal override void PreSave( CoreContext context )
    {
      // When a job detail has been fetched or assigned, its JobNumber, Phase and LineNumber
      // overwrite this line's own values before saving. The assigned record therefore wins over
      // values set directly on this line. With no job detail linked, the three fields are saved as
      // they stand.
      if ( __FetchedCostingJobDetail && __CostingJobDetail != null )
      {
        JobNumber = __CostingJobDetail.JobNumber;
        Phase = __CostingJobDetail.Phase;
        LineNumber = __CostingJobDetail.LineNumber;
      }
    }

    /// <summary>
    /// Newly created record classes will not have a RecordId until one is set with this method.
    /// </summary>
    public void SetNewRecordId() { RecordId = NewId(); }

    /// <summary>
    /// Returns a request bound to this record. Nothing is copied until Into or AsCostingBatchDetail
    /// is called.
    /// </summary>
    public CostingBatchDetailCopyRecordRequest CopyRecord()
    {
      return new CostingBatchDetailCopyRecordRequest( this );
    }






    /// <summary>
    /// Opera field name: jb_batch
    /// Allow non-posted cost trackr entries. Prevent job costing summary audits.
    /// </summary>
    [Column( "jb_batch" )]
    [Display( Name = "Batch" )]
    public virtual string BatchNumber { get; set; }
    /// <summary>
    /// The raw column-name alias is kept only to turn any use of it into a compile error; NotMapped
    /// keeps it out of the database mapping. The same pattern applies to every underscore alias
    /// below.
    /// </summary>
    [NotMapped, Obsolete( "Use property 'BatchNumber' instead.", error: true )]
    public virtual String _jb_batch { get; set; }

    /// <summary>
    /// Opera field name: jb_cstdoc
    /// Unique job account code.
    /// </summary>
    [Column( "jb_cstdoc" )]
    [Display( Name = "Job" )]
    public virtual string JobNumber { get; set; }
    [NotMapped, Obsolete( "Use property 'JobNumber' instead.", error: true )]
    public virtual String _jb_cstdoc { get; set; }

    /// <summary>
    /// Opera field name: jb_phase
    /// Unique job phase code.
    /// </summary>
    [Column( "jb_phase" )]
    [Display( Name = "Phase" )]
    public virtual string Phase { get; set; }
    [NotMapped, Obsolete( "Use property 'Phase' instead.", error: true )]
    public virtual String _jb_phase { get; set; }

    /// <summary>
    /// Opera field name: jb_line
    /// Single character line number.
    /// </summary>
    [Column( "jb_line" )]
    [Display( Name = "Line Number" )]
    public virtual string LineNumber { get; set; }
    [NotMapped, Obsolete( "Use property 'LineNumber' instead.", error: true )]
    public virtual String _jb_line { get; set; }

    /// <summary>
    /// Opera field name: jb_ccode
    /// Cost code that all totals are calculated from and appear on the costing reports.
    /// </summary>
    [Column( "jb_ccode" )]
    [Display( Name = "Cost Code" )]
    public virtual string CostCode { get; set; }
    [NotMapped, Obsolete( "Use property 'CostCode' instead.", error: true )]
    public virtual String _jb_ccode { get; set; }

    /// <summary>
    /// Opera field name: jb_rate
    /// Chargeable rate - *posted from cost code Sales Rate 'A'* - *labour trans posted from Sales Rate 'B"*  Used to produce invoice values. Added to costs to create contract chargeable value.
    /// </summary>
    [Column( "jb_rate" )]
    [Display( Name = "Cost Rate" )]
    [Range( typeof( decimal ), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal CostRate { get; set; }
    /// <summary>
    /// The Range attribute runs only under data-annotation validation; assigning an out-of-range
    /// value directly is not stopped here.
    /// </summary>
    [NotMapped, Obsolete( "Use property 'CostRate' instead.", error: true )]
    public virtual decimal _jb_rate { get; set; }

    /// <summary>
    /// Opera field name: jb_scode
    /// Sales Nominal code for income.
    /// </summary>
    [Column( "jb_scode" )]
    [Display( Name = "Sales Code" )]
    public virtual string SalesCodeId { get; set; }
    [NotMapped, Obsolete( "Use property 'SalesCodeId' instead.", error: true )]
    public virtual String _jb_scode { get; set; }

    /// <summary>
    /// Opera field name: jb_pcode
    /// Purchase Nominal cost for Direct Cost and Resource type cost code / Subcontractor for sub code types.
    /// </summary>
    [Column( "jb_pcode" )]
    [Display( Name = "Purchase Code" )]
    public virtual string PurchaseCode { get; set; }
    [NotMapped, Obsolete( "Use property 'PurchaseCode' instead.", error: true )]
    public virtual String _jb_pcode { get; set; }

    /// <summary>
    /// Opera field name: jb_csttype
    /// Cost Type - 1 stock, 2 labour, 3 N/c, 4 Direct Cost, 5 Resource cost, 6 subcontractor cost, 7 overhead, 11 Contract Billing income, 12 Interim Billing income 13 Retention Point income, 21 Write Off/Up expense
    /// </summary>
    [Column( "jb_csttype" )]
    [Display( Name = "Cost Type" )]
    [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal CostType { get; set; }
    /// <summary>
    /// The allowed range of -9 to 99 accepts more values than the eleven codes that CostTypeEnum
    /// recognises.
    /// </summary>
    [NotMapped, Obsolete( "Use property 'CostType' instead.", error: true )]
    public virtual decimal _jb_csttype { get; set; }

    /// <summary>
    /// Opera field name: jb_desc
    /// Description of transaction.
    /// </summary>
    [Column( "jb_desc" )]
    [Display( Name = "Description" )]
    public virtual string Description { get; set; }
    [NotMapped, Obsolete( "Use property 'Description' instead.", error: true )]
    public virtual String _jb_desc { get; set; }

    /// <summary>
    /// Opera field name: jb_trtype
    /// Tran type - 1 Brought forward balance - 2 Purchase - 3 Labour time - 4 General cost - 5 Sales invoice - 6 Committment - future development plans at present not programmed for (reserved field)
    /// </summary>
    [Column( "jb_trtype" )]
    [Display( Name = "Tran Type" )]
    [Range( typeof( decimal ), "0", "9", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal TranType { get; set; }
    /// <summary>
    /// The range 0 to 9 includes 0, the value a new record starts with, which reads as Unknown.
    /// </summary>
    [NotMapped, Obsolete( "Use property 'TranType' instead.", error: true )]
    public virtual decimal _jb_trtype { get; set; }

    /// <summary>
    /// Opera field name: jb_trdate
    /// Transaction date - should match the year of the job to use in year account summaries - as opposed to jb_period 
    /// </summary>
    [Column( "jb_trdate" )]
    [Display( Name = "Date" )]
    public virtual DateTime? Date { get; set; }
    [NotMapped, Obsolete( "Use property 'Date' instead.", error: true )]
    public virtual DateTime? _jb_trdate { get; set; }

    /// <summary>
    /// Opera field name: jb_trref
    /// Invoice refence.
    /// </summary>
    [Column( "jb_trref" )]
    [Display( Name = "Reference" )]
    public virtual string Reference { get; set; }
    [NotMapped, Obsolete( "Use property 'Reference' instead.", error: true )]
    public virtual String _jb_trref { get; set; }

    /// <summary>
    /// Opera field name: jb_qty
    /// Line quantity.
    /// </summary>
    [Column( "jb_qty" )]
    [Display( Name = "Quantity" )]
    [Range( typeof( decimal ), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal Quantity { get; set; }
    [NotMapped, Obsolete( "Use property 'Quantity' instead.", error: true )]
    public virtual decimal _jb_qty { get; set; }

    /// <summary>
    /// Opera field name: jb_cstunit
    /// Line item cost is quantity*cost. if just cost is required then make qty 1.
    /// </summary>
    [Column( "jb_cstunit" )]
    [Display( Name = "Cost" )]
    [Range( typeof( decimal ), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal Cost { get; set; }
    /// <summary>
    /// Per the column note, line value is quantity times cost. For example, a quantity of 3 at a
    /// cost of 12.50 gives 37.50. This class stores Value as set and does not derive it.
    /// </summary>
    [NotMapped, Obsolete( "Use property 'Cost' instead.", error: true )]
    public virtual decimal _jb_cstunit { get; set; }

    /// <summary>
    /// Opera field name: jb_value
    /// Line calculation of QTY x COST
    /// </summary>
    [Column( "jb_value" )]
    [Display( Name = "Value" )]
    [Range( typeof( decimal ), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal Value { get; set; }
    [NotMapped, Obsolete( "Use property 'Value' instead.", error: true )]
    public virtual decimal _jb_value { get; set; }

    /// <summary>
    /// Opera field name: jb_ohead
    /// Overhead value of a cost transaction.
    /// </summary>
    [Column( "jb_ohead" )]
    [Display( Name = "Overhead Value" )]
    [Range( typeof( decimal ), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal OverheadValue { get; set; }
    [NotMapped, Obsolete( "Use property 'OverheadValue' instead.", error: true )]
    public virtual decimal _jb_ohead { get; set; }

    /// <summary>
    /// Opera field name: jb_year
    /// Transaction year.
    /// </summary>
    [Column( "jb_year" )]
    [Display( Name = "Year of Transaction" )]
    [Range( typeof( decimal ), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal YearOfTransaction { get; set; }
    [NotMapped, Obsolete( "Use property 'YearOfTransaction' instead.", error: true )]
    public virtual decimal _jb_year { get; set; }

    /// <summary>
    /// Opera field name: jb_period
    /// Transction period for Job / P&L# report totals.
    /// </summary>
    [Column( "jb_period" )]
    [Display( Name = "Period" )]
    [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal Period { get; set; }
    [NotMapped, Obsolete( "Use property 'Period' instead.", error: true )]
    public virtual decimal _jb_period { get; set; }

    /// <summary>
    /// Opera field name: jb_wgrup
    /// Payroll employees group code. Payroll transaction payroll merge will populate this number.
    /// </summary>
    [Column( "jb_wgrup" )]
    [Display( Name = "Payroll Group" )]
    public virtual string PayrollGroupCode { get; set; }
    [NotMapped, Obsolete( "Use property 'PayrollGroupCode' instead.", error: true )]
    public virtual String _jb_wgrup { get; set; }

    /// <summary>
    /// Opera field name: jb_wgper
    /// Payroll transaction month number.
    /// </summary>
    [Column( "jb_wgper" )]
    [Display( Name = "Payroll Period" )]
    [Range( typeof( decimal ), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field" )]
    public virtual decimal PayrollPeriod { get; set; }
    [NotMapped, Obsolete( "Use property 'PayrollPeriod' instead.", error: true )]
    public virtual decimal _jb_wgper { get; set; }

    /// <summary>
    /// Opera field name: jb_wgemp
    /// Payroll employee's unique reference.
    /// </summary>
    [Column( "jb_wgemp" )]
    [Display( Name = "Payroll Employee" )]
    public virtual string PayrollEmployeeReference { get; set; }
    [NotMapped, Obsolete( "Use property 'PayrollEmployeeReference' instead.", error: true )]
    public virtual String _jb_wgemp { get; set; }

    /// <summary>
    /// Opera field name: jb_wgpay
    /// Payroll payment deduction code.
    /// </summary>
    [Column( "jb_wgpay" )]
    [Display( Name = "Payroll Payment" )]
    public virtual string PayrollPaymentCode { get; set; }
    [NotMapped, Obsolete( "Use property 'PayrollPaymentCode' instead.", error: true )]
    public virtual String _jb_wgpay { get; set; }

    /// <summary>
    /// Opera field name: jb_stref
    /// Unique stock item reference.
    /// </summary>
    [Column( "jb_stref" )]
    [Display( Name = "Stock Reference" )]
    public virtual string StockReference { get; set; }
    [NotMapped, Obsolete( "Use property 'StockReference' instead.", error: true )]
    public virtual String _jb_stref { get; set; }

    /// <summary>
    /// Opera field name: jb_stwh
    /// Stock warehouse code. If blank stock transaction will be posted to the default warehouse code in stwrec.
    /// </summary>
    [Column( "jb_stwh" )]
    [Display( Name = "Stock Warehouse" )]
    public virtual string StockWarehouseReference { get; set; }
    [NotMapped, Obsolete( "Use property 'StockWarehouseReference' instead.", error: true )]
    public virtual String _jb_stwh { get; set; }

    /// <summary>
    /// Opera field name: jb_subcnt
    /// Unique subcontractors code. In Open type cost code record the field will be set to default supplier until overtyped.
    /// </summary>
    [Column( "jb_subcnt" )]
    [Display( Name = "Subcontractor" )]
    public virtual string SubcontractorCode { get; set; }
    [NotMapped, Obsolete( "Use property 'SubcontractorCode' instead.", error: true )]
    public virtual String _jb_subcnt { get; set; }

    /// <summary>
    /// Opera field name: jb_comment
    /// A comment or order number.
    /// </summary>
    [Column( "jb_comment" )]
    [Display( Name = "Comment" )]
    public virtual string Comment { get; set; }
    [NotMapped, Obsolete( "Use property 'Comment' instead.", error: true )]
    public virtual String _jb_comment { get; set; }

    /// <summary>
    /// Opera field name: sq_memo
    /// Joint information for both the job and sales invoice.
    /// </summary>
    [Column( "sq_memo" )]
    [Display( Name = "Memo" )]
    public virtual string Memo { get; set; }
    [NotMapped, Obsolete( "Use property 'Memo' instead.", error: true )]
    public virtual String _sq_memo { get; set; }

    /// <summary>
    /// Opera field name: sq_crdate
    /// Date on which record was created.
    /// </summary>
    [Column( "sq_crdate" )]
    [Display( Name = "Date Created" )]
    public virtual DateTime? DateCreated { get; set; }
    [NotMapped, Obsolete( "Use property 'DateCreated' instead.", error: true )]
    public virtual DateTime? _sq_crdate { get; set; }

    /// <summary>
    /// Opera field name: sq_crtime
    /// Time on which record was created.
    /// </summary>
    [Column( "sq_crtime" )]
    [Display( Name = "Time Created" )]
    public virtual string TimeCreated { get; set; }
    [NotMapped, Obsolete( "Use property 'TimeCreated' instead.", error: true )]
    public virtual String _sq_crtime { get; set; }

    /// <summary>
    /// Opera field name: sq_cruser
    /// Identity of operator who created record.
    /// </summary>
    [Column( "sq_cruser" )]
    [Display( Name = "User Created" )]
    public virtual string UserCreated { get; set; }
    [NotMapped, Obsolete( "Use property 'UserCreated' instead.", error: true )]
    public virtual String _sq_cruser { get; set; }

    /// <summary>
    /// Opera field name: sq_amdate
    /// System generated during record creation. Records the date the record was amended.
    /// </summary>
    [Column( "sq_amdate" )]
    [Display( Name = "Date Last Amendment" )]
    public virtual DateTime? DateLastAmendment { get; set; }
    [NotMapped, Obsolete( "Use property 'DateLastAmendment' instead.", error: true )]
    public virtual DateTime? _sq_amdate { get; set; }

    /// <summary>
    /// Opera field name: sq_amtime
    /// Time on which record was amended.
    /// </summary>
    [Column( "sq_amtime" )]
    [Display( Name = "Time Last Amendment" )]
    public virtual string TimeLastAmendment { get; set; }
    [NotMapped, Obsolete( "Use property 'TimeLastAmendment' instead.", error: true )]
    public virtual String _sq_amtime { get; set; }

    /// <summary>
    /// Opera field name: sq_amuser
    /// Identity of operator who amended record.
    /// </summary>
    [Column( "sq_amuser" )]
    [Display( Name = "User Last Amendment" )]
    public virtual string UserLastAmendment { get; set; }
    [NotMapped, Obsolete( "Use property 'UserLastAmendment' instead.", error: true )]
    public virtual String _sq_amuser { get; set; }

    /// <summary>
    /// Date this record was created.
    /// Opera field name: datecreated
    /// </summary>
    [Column( "datecreated" )]
    [Display( Name = "Date created" )]
    [OperaRequired( ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
    public virtual DateTime RecordCreationDate { get; set; }
    [NotMapped, Obsolete( "Use property 'RecordCreationDate' instead.", error: true )]
    public virtual DateTime _datecreated { get; set; }

    /// <summary>
    /// Date this record was last updated.
    /// Opera field name: datemodified
    /// </summary>
    [Column( "datemodified" )]
    [Display( Name = "Date modified" )]
    [OperaRequired( ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [NotMapped, Obsolete( "Use property 'RecordLastModifiedDate' instead.", error: true )]
    public virtual DateTime _datemodified { get; set; }

    /// <summary>
    /// Record status field.
    /// Active is 1, Deleted is 2, Transaction is 3.
    /// Opera field name: state
    /// </summary>
    [Column( "state" )]
    [Display( Name = "State" )]
    [OperaRequired( ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
    public virtual Int16 RecordStatus { get; set; }
    [NotMapped, Obsolete( "Use property 'RecordStatus' instead.", error: true )]
    public virtual Int16 _state { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity CostingBatchHeader using BatchNumber as key field.
    /// </summary>
    [Display( Name = "Batch Header" )]
    public virtual CostingBatchHeader CostingBatchHeader { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity CostingCostCode using CostCode as key field.
    /// </summary>
    [Display( Name = "Cost Code" )]
    public virtual CostingCostCode CostingCostCode { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity PurchaseSupplyCode using PurchaseCode as key field.
    /// </summary>
    [Display( Name = "Supply Code" )]
    public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity SalesCode using SalesCodeId as key field.
    /// </summary>
    [Display( Name = "Sales Code" )]
    public virtual SalesCode SalesCode { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity StockItem using StockReference as key field.
    /// </summary>
    [Display( Name = "Names (Stk)" )]
    public virtual StockItem StockItem { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity StockWarehouse using StockWarehouseReference as key field.
    /// </summary>
    [Display( Name = "Warehouse" )]
    public virtual StockWarehouse StockWarehouse { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity CostingSubcontractor using SubcontractorCode as key field.
    /// </summary>
    [Display( Name = "Subcontractor" )]
    public virtual CostingSubcontractor Subcontractor { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity PayrollEmployee using PayrollEmployeeReference as key field.
    /// </summary>
    [Display( Name = "Employee" )]
    public virtual PayrollEmployee PayrollEmployee { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity PayrollPaymentsDeductn using PayrollPaymentCode as key field.
    /// </summary>
    [Display( Name = "Payments & Deductn" )]
    public virtual PayrollPaymentsDeductn PayrollPayment { get; set; }

    // ======================================== Virtual Foreign Keys ========================================
    /// <summary>
    /// This field is part of a foreign key relationship as designated in the Entity framework.
    /// Opera table name: None.
    /// Opera field name: None.
    /// </summary>
    [Column( "_fk_company_jbline_jcline_costingjobdetail_id" )]
    [Display( Name = "Foreign key field for jcline to jbline - CostingJobDetail to CostingBatchDetails" )]
    public virtual Nullable<Int32> _VirtualForeignKeyForfkcompanyjblinejclinecostingjobdetailid { get; set; }
    /// <summary>
    /// The alias name differs from the mapped property only by a leading underscore, so take care
    /// not to use it by mistake.
    /// </summary>
    [NotMapped, Obsolete( "Use property '_VirtualForeignKeyForfkcompanyjblinejclinecostingjobdetailid' instead.", error: true )]
    public virtual Nullable<Int32> __fk_company_jbline_jcline_costingjobdetail_id { get; set; }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity CostingJobDetail, looked up by JobNumber, Phase and LineNumber.
    /// </summary>
    [Display( Name = "Job Detail" )]
    public virtual CostingJobDetail CostingJobDetail
    {
      get
      {
        // The lookup runs only once, and only when nothing was assigned, no virtual foreign key
        // value is present and no record is cached. After it runs, even a null result is
        // remembered, so later changes to JobNumber, Phase or LineNumber do not trigger a new
        // lookup.
        if ( !__FetchedCostingJobDetail && !_VirtualForeignKeyForfkcompanyjblinejclinecostingjobdetailid.HasValue && __CostingJobDetail == null )
        {
          var companyContext = ( CompanyDatabase )ParentContext;
          // The lazy lookup needs a CompanyDatabase context. A record built with the parameterless
          // constructor and never attached will throw here on first access.
          if ( companyContext == null )
            throw new Exception( "Unable to obtain parent context" );
          // Matches on all three key parts. When several job detail rows match, FirstOrDefault
          // keeps only the first one; when none match, the result is null and stays cached as
          // null.
          __CostingJobDetail = companyContext.CostingJobDetails.FirstOrDefault( p => p.JobNumber == this.JobNumber && p.Phase == this.Phase && p.LineNumber == this.LineNumber );
          __FetchedCostingJobDetail = true;
        }
        return __CostingJobDetail;
      }

      set
      {
        // Assigning, even null, marks the link as fetched, so the getter will never query the
        // context afterwards and PreSave will copy key fields from any non-null value.
        __FetchedCostingJobDetail = true;
        __CostingJobDetail = value;
      }
    }

    /// <summary>
    /// Opera alias: BrandNew
    /// Foreign key to entity StockPerWarehouse using StockReference as key field.
    /// </summary>
    [Display( Name = "Stock Per Warehouse" )]
    public virtual StockPerWarehouse StockPerWarehouse { get; set; }

    /// <summary>
    /// Strongly typed property used to set and retrieve enum value using RecordStatus field.
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
      get
      {
        // Any stored value other than 1, 2 or 3, including 0 on a record whose defaults were never
        // set, reads as UnknownType.
        if ( RecordStatus == 1 ) return RecordStatusTypes.Active;
        else if ( RecordStatus == 2 ) return RecordStatusTypes.Deleted;
        else if ( RecordStatus == 3 ) return RecordStatusTypes.Transaction;
        else return RecordStatusTypes.UnknownType;
      }
      set
      {
        // Only Active and Deleted are written back. Setting Transaction or UnknownType leaves
        // RecordStatus unchanged, even though the getter can return Transaction for a stored 3.
        switch ( value )
        {
          case RecordStatusTypes.Active: RecordStatus = 1; break;
          case RecordStatusTypes.Deleted: RecordStatus = 2; break;
        }
      }
    }

    /// <summary>
    /// Strongly typed property used to set and retrieve enum value using CostType field.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display( Name = "Cost Type" )]
    public CostingBatchDetailCostTypeEnums CostTypeEnum
    {
      get
      {
        // CostType is stored as a decimal, so a fractional or unlisted value such as 8 reads as
        // Unknown. The numbers here must stay in step with the setter and with
        // CostTypeDisplayText.
        if ( CostType == 1 ) return CostingBatchDetailCostTypeEnums.StockCost;
        else if ( CostType == 2 ) return CostingBatchDetailCostTypeEnums.LabourCost;
        else if ( CostType == 3 ) return CostingBatchDetailCostTypeEnums.Narrative;
        else if ( CostType == 4 ) return CostingBatchDetailCostTypeEnums.DirectExpenseCost;
        else if ( CostType == 5 ) return CostingBatchDetailCostTypeEnums.RechargeExpenseCost;
        else if ( CostType == 6 ) return CostingBatchDetailCostTypeEnums.ContractorCost;
        else if ( CostType == 7 ) return CostingBatchDetailCostTypeEnums.OverheadCost;
        else if ( CostType == 11 ) return CostingBatchDetailCostTypeEnums.InterimBillingRevenue;
        else if ( CostType == 12 ) return CostingBatchDetailCostTypeEnums.FinalBillingRevenue;
        else if ( CostType == 13 ) return CostingBatchDetailCostTypeEnums.RetentionRevenue;
        else if ( CostType == 21 ) return CostingBatchDetailCostTypeEnums.WriteUpOff;
        else return CostingBatchDetailCostTypeEnums.Unknown;
      }
      set
      {
        // Unknown is not handled by the switch, so assigning it leaves CostType as it was. Only
        // the eleven listed codes can be written through this property.
        switch ( value )
        {
          case CostingBatchDetailCostTypeEnums.StockCost: CostType = 1; break;
          case CostingBatchDetailCostTypeEnums.LabourCost: CostType = 2; break;
          case CostingBatchDetailCostTypeEnums.Narrative: CostType = 3; break;
          case CostingBatchDetailCostTypeEnums.DirectExpenseCost: CostType = 4; break;
          case CostingBatchDetailCostTypeEnums.RechargeExpenseCost: CostType = 5; break;
          case CostingBatchDetailCostTypeEnums.ContractorCost: CostType = 6; break;
          case CostingBatchDetailCostTypeEnums.OverheadCost: CostType = 7; break;
          case CostingBatchDetailCostTypeEnums.InterimBillingRevenue: CostType = 11; break;
          case CostingBatchDetailCostTypeEnums.FinalBillingRevenue: CostType = 12; break;
          case CostingBatchDetailCostTypeEnums.RetentionRevenue: CostType = 13; break;
          case CostingBatchDetailCostTypeEnums.WriteUpOff: CostType = 21; break;
        }
      }
    }

    /// <summary>
    /// This field will contain a display friendly value of the enum selected with CostTypeEnum.
    /// </summary>
    [Computed]
    [Display( Name = "Cost Type" )]
    public virtual string CostTypeDisplayText
    {
      get
      {
        // This text is built from the raw CostType code, not from CostTypeEnum, so the two must be
        // kept in step by hand. An unlisted code gives an empty string.
        if ( CostType == 1 ) return "Stock (Cost)";
        else if ( CostType == 2 ) return "Labour (Cost)";
        else if ( CostType == 3 ) return "Narrative";
        else if ( CostType == 4 ) return "Direct Expense (Cost)";
        else if ( CostType == 5 ) return "Recharge Expense (Cost)";
        else if ( CostType == 6 ) return "Contractor (Cost)";
        else if ( CostType == 7 ) return "Overhead (Cost)";
        else if ( CostType == 11 ) return "Interim Billing (Revenue)";
        else if ( CostType == 12 ) return "Final Billing (Revenue)";
        else if ( CostType == 13 ) return "Retention (Revenue)";
        else if ( CostType == 21 ) return "Write Up/Off";
        else return "";
      }
    }

    /// <summary>
    /// Strongly typed property used to set and retrieve enum value using TranType field.
    /// </summary>
    [Computed]
    [NotMapped]
    [Display( Name = "Tran Type" )]
    public CostingBatchDetailTranTypeEnums TranTypeEnum
    {
      get
      {
        // Any code other than 1 to 6, including the default 0, reads as Unknown.
        if ( TranType == 1 ) return CostingBatchDetailTranTypeEnums.BroughtForward;
        else if ( TranType == 2 ) return CostingBatchDetailTranTypeEnums.Purchase;
        else if ( TranType == 3 ) return CostingBatchDetailTranTypeEnums.Labour;
        else if ( TranType == 4 ) return CostingBatchDetailTranTypeEnums.GeneralCost;
        else if ( TranType == 5 ) return CostingBatchDetailTranTypeEnums.Invoice;
        else if ( TranType == 6 ) return CostingBatchDetailTranTypeEnums.Commitment;
        else return CostingBatchDetailTranTypeEnums.Unknown;
      }
      set
      {
        // Unknown is not handled, so assigning it leaves TranType unchanged. Codes 0, 7, 8 and 9
        // pass the Range check but have no enum value.
        switch ( value )
        {
          case CostingBatchDetailTranTypeEnums.BroughtForward: TranType = 1; break;
          case CostingBatchDetailTranTypeEnums.Purchase: TranType = 2; break;
          case CostingBatchDetailTranTypeEnums.Labour: TranType = 3; break;
          case CostingBatchDetailTranTypeEnums.GeneralCost: TranType = 4; break;
          case CostingBatchDetailTranTypeEnums.Invoice: TranType = 5; break;
          case CostingBatchDetailTranTypeEnums.Commitment: TranType = 6; break;
        }
      }
    }

    /// <summary>
    /// This field will contain a display friendly value of the enum selected with TranTypeEnum.
    /// </summary>
    [Computed]
    [Display( Name = "Tran Type" )]
    public virtual string TranTypeDisplayText
    {
      get
      {
        // This mirrors TranTypeEnum code for code. An unlisted code gives an empty string.
        if ( TranType == 1 ) return "Brought Forward";
        else if ( TranType == 2 ) return "Purchase";
        else if ( TranType == 3 ) return "Labour";
        else if ( TranType == 4 ) return "General Cost";
        else if ( TranType == 5 ) return "Invoice";
        else if ( TranType == 6 ) return "Commitment";
        else return "";
      }
    }







  }
}
