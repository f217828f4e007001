/*
 * Maps one row of the nbank table to an entity with typed, validated properties, and adds a helper
 * that copies selected values from one NominalBank onto another. The context-aware constructor
 * sets ParentContext, then can apply default values and a fresh RecordId. RecordStatusType
 * converts the stored short RecordStatus to and from the RecordStatusTypes enum. CopyRecord starts
 * a fluent NominalBankCopyRecordRequest: WithFields and ExceptFields choose members of the Fields
 * enum, then Into or AsNominalBank copies the chosen values from the source entity onto a target.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
  using DelegateDecompiler;
  using Pegasus.Opera3SE.Data.OperaORM.Core;
  using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
  
  
  /// <summary>
  /// There are no comments for NominalBank in the schema.
  /// </summary>
  [Table("nbank")]
  [DebuggerDisplay("NominalBank [BankAccountCode={BankAccountCode}, CostCentreCode={CostCentreCode}, Description={Description}]")]
  public class NominalBank : CoreModelClass
  {
    /// <summary>
    /// Returns the same name as the Table attribute on the class and as GetDatabaseTableName, so
    /// all three must change together if the table is renamed.
    /// </summary>
    public override string GetTableName()
    {
      return "nbank";
    }
    
    /// <summary>
    /// Static twin of GetTableName for callers that have no instance; it returns the same string
    /// literal.
    /// </summary>
    public static string GetDatabaseTableName()
    {
      return "nbank";
    }
    
    /// <summary>
    /// Leaves every property at its CLR default: strings null, decimals 0, bools false, nullable
    /// dates null. ParentContext stays unset. AsNominalBank uses this constructor when the source
    /// entity has no context.
    /// </summary>
    public NominalBank()
      : base()
    {
    }
    
    /// <summary>
    /// ParentContext is assigned first, so the entity is already tied to its context when the
    /// optional steps run. Passing false for both flags gives a context-bound entity whose strings
    /// are still null and whose RecordId is not set.
    /// </summary>
    public NominalBank(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
      : base()
    {
      ParentContext = parentContext;
      // When false, no string is set to "", and RecordStatus keeps 0, which RecordStatusType
      // reports as UnknownType.
      if (setDefaultValues)
        SetDefaultValues();
      // The id step is independent of the defaults step, so an entity can get an id without
      // defaults, or defaults without an id.
      if (setRecordNewId)
        SetNewRecordId();
    }
  
    /// <summary>
    /// Sets the fields of this instance to their in-built default values as specified
    /// in the current database schema.
    /// </summary>
    public void SetDefaultValues()
    {
      // Only string properties are blanked here. Decimal, bool and nullable date properties are
      // not touched, so on a new instance they keep 0, false and null, and on a reused instance
      // they keep whatever values they already had.
      BankAccountCode = "";
      CostCentreCode = "";
      Description = "";
      SortCode = "";
      AccountNo = "";
      AddressLine1 = "";
      AddressLine2 = "";
      AddressLine3 = "";
      AddressLine4 = "";
      PostCode = "";
      Telephone = "";
      Facsimile = "";
      Contact = "";
      Title = "";
      CurrencyCode = "";
      ChequeReportSuffix = "";
      MatchingUserLock = "";
      ReconciledUserLock = "";
      Key1Field = "";
      Key2Field = "";
      Key3Field = "";
      Key4Field = "";
      Memo = "";
      BankingSoftwareCode = "";
      ElectronicCashbookDownloadLock = "";
      Bic = "";
      Iban = "";
      BankAccountName = "";
      BankEmail = "";
      BankWebSite = "";
      SepaCountryCode = "";
      // Both timestamps come from the inherited Now() helper, called once for each property.
      // Neither is listed in Fields, so the copy request never carries them across.
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // The value 1 is the state that RecordStatusType reads back as Active, so a defaulted record
      // starts as Active.
      RecordStatus = 1;
    }
  
    /// <summary>
    /// Sets a new globally unique identifier for this instance.
    /// </summary>
    public void SetNewRecordId()
    {
      // Overwrites any RecordId already present, so calling this on a loaded entity gives it a new
      // identity. RecordId is not in Fields, so copies keep their own id.
      RecordId = NewId();
    }
  
    /// <summary>
    /// Specifies a 'template' partial entity into which parts of this entity can be merged.
    /// Returns a request instance on which detailed merge options can be defined.
    /// </summary>    
    public NominalBankCopyRecordRequest CopyRecord()
    {
      // The current instance becomes the source of the copy. Nothing is read until Into or
      // AsNominalBank is called, so edits made to this entity in between are still picked up.
      return new NominalBankCopyRecordRequest(this);
    }
    
    /// <summary>
    /// There is no comment for NominalBank.BankAccountCode in the schema.
    /// </summary>
    [Column("nk_acnt")]
    [Display(Name = "Bank Account")]
    [OperaRequired(ErrorMessage = "Bank Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string BankAccountCode { get; set; }
    /// <summary>
    /// This underscore twin, like each one below, carries Obsolete with its error flag set to true.
    /// Any compiled reference to it is therefore an error that names the mapped property to use
    /// instead. NotMapped keeps it out of the table mapping.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'BankAccountCode' instead.", true)]
    public virtual string _nk_acnt { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.CostCentreCode in the schema.
    /// </summary>
    [Column("nk_cntr")]
    [Display(Name = "Cost Centre")]
    public virtual string CostCentreCode { get; set; }
    [NotMapped, System.Obsolete("Use property 'CostCentreCode' instead.", true)]
    public virtual string _nk_cntr { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Description in the schema.
    /// </summary>
    [Column("nk_desc")]
    [Display(Name = "Description")]
    [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
    public virtual string Description { get; set; }
    [NotMapped, System.Obsolete("Use property 'Description' instead.", true)]
    public virtual string _nk_desc { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.PettyCash in the schema.
    /// </summary>
    [Column("nk_petty")]
    [Display(Name = "Petty Cash")]
    public virtual bool PettyCash { get; set; }
    /// <summary>
    /// PettyCash is a bool with no validation attribute, so it can only be true or false.
    /// SetDefaultValues leaves it at false on a new instance.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'PettyCash' instead.", true)]
    public virtual bool _nk_petty { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.SortCode in the schema.
    /// </summary>
    [Column("nk_sort")]
    [Display(Name = "Sort Code")]
    [OperaRegularExpression(@"[0-9]{2}-[0-9]{2}-[0-9]{2}", ErrorMessage = "Value of Sort Code (SortCode) does not match the required text pattern")]
    public virtual string SortCode { get; set; }
    /// <summary>
    /// The SortCode pattern asks for three pairs of digits separated by hyphens, so "12-34-56" fits
    /// and "123456" does not. SetDefaultValues stores "", and how an empty value is treated depends
    /// on OperaRegularExpression.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'SortCode' instead.", true)]
    public virtual string _nk_sort { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AccountNo in the schema.
    /// </summary>
    [Column("nk_number")]
    [Display(Name = "Account No")]
    [OperaRegularExpression(@"^(\d){8}?[\d ]?$", ErrorMessage = "Value of Account No (AccountNo) does not match the required text pattern")]
    public virtual string AccountNo { get; set; }
    /// <summary>
    /// For AccountNo, the pattern is anchored at both ends and needs exactly eight digits,
    /// optionally followed by one more digit or a single space. For example, "12345678",
    /// "123456789" and "12345678 " pass, while "1234567" fails.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'AccountNo' instead.", true)]
    public virtual string _nk_number { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AddressLine1 in the schema.
    /// </summary>
    [Column("nk_addr1")]
    [Display(Name = "Address Line 1")]
    public virtual string AddressLine1 { get; set; }
    [NotMapped, System.Obsolete("Use property 'AddressLine1' instead.", true)]
    public virtual string _nk_addr1 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AddressLine2 in the schema.
    /// </summary>
    [Column("nk_addr2")]
    [Display(Name = "Address Line 2")]
    public virtual string AddressLine2 { get; set; }
    [NotMapped, System.Obsolete("Use property 'AddressLine2' instead.", true)]
    public virtual string _nk_addr2 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AddressLine3 in the schema.
    /// </summary>
    [Column("nk_addr3")]
    [Display(Name = "Address Line 3")]
    public virtual string AddressLine3 { get; set; }
    [NotMapped, System.Obsolete("Use property 'AddressLine3' instead.", true)]
    public virtual string _nk_addr3 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AddressLine4 in the schema.
    /// </summary>
    [Column("nk_addr4")]
    [Display(Name = "Address Line 4")]
    public virtual string AddressLine4 { get; set; }
    [NotMapped, System.Obsolete("Use property 'AddressLine4' instead.", true)]
    public virtual string _nk_addr4 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.PostCode in the schema.
    /// </summary>
    [Column("nk_pstcode")]
    [Display(Name = "Post Code")]
    public virtual string PostCode { get; set; }
    [NotMapped, System.Obsolete("Use property 'PostCode' instead.", true)]
    public virtual string _nk_pstcode { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Telephone in the schema.
    /// </summary>
    [Column("nk_teleno")]
    [Display(Name = "Telephone")]
    public virtual string Telephone { get; set; }
    [NotMapped, System.Obsolete("Use property 'Telephone' instead.", true)]
    public virtual string _nk_teleno { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Facsimile in the schema.
    /// </summary>
    [Column("nk_faxno")]
    [Display(Name = "Facsimile")]
    public virtual string Facsimile { get; set; }
    [NotMapped, System.Obsolete("Use property 'Facsimile' instead.", true)]
    public virtual string _nk_faxno { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Contact in the schema.
    /// </summary>
    [Column("nk_contact")]
    [Display(Name = "Contact")]
    public virtual string Contact { get; set; }
    [NotMapped, System.Obsolete("Use property 'Contact' instead.", true)]
    public virtual string _nk_contact { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Title in the schema.
    /// </summary>
    [Column("nk_title")]
    [Display(Name = "Title")]
    public virtual string Title { get; set; }
    [NotMapped, System.Obsolete("Use property 'Title' instead.", true)]
    public virtual string _nk_title { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.CurrencyCode in the schema.
    /// </summary>
    [Column("nk_fcurr")]
    [Display(Name = "Currency")]
    public virtual string CurrencyCode { get; set; }
    [NotMapped, System.Obsolete("Use property 'CurrencyCode' instead.", true)]
    public virtual string _nk_fcurr { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ForeignCurrencyDecimalPlaces in the schema.
    /// </summary>
    [Column("nk_fcdec")]
    [Display(Name = "FC.Decimal Places")]
    [Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }
    /// <summary>
    /// ForeignCurrencyDecimalPlaces is a decimal limited to 0 through 9. The Range check only
    /// compares bounds, so a fractional value such as 2.5 also passes validation.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
    public virtual decimal _nk_fcdec { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ReconciledBalance in the schema.
    /// </summary>
    [Column("nk_recbal")]
    [Display(Name = "Reconciled Balance")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal ReconciledBalance { get; set; }
    /// <summary>
    /// The ReconciledBalance bounds above are asymmetric: the lower bound has twelve nines and the
    /// upper bound has thirteen. CurrentBalance and ReconcileCarryForwardBalance use the same pair.
    /// OverdraftLimit uses eleven and twelve nines.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'ReconciledBalance' instead.", true)]
    public virtual decimal _nk_recbal { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.CurrentBalance in the schema.
    /// </summary>
    [Column("nk_curbal")]
    [Display(Name = "Current Balance")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal CurrentBalance { get; set; }
    [NotMapped, System.Obsolete("Use property 'CurrentBalance' instead.", true)]
    public virtual decimal _nk_curbal { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.OverdraftLimit in the schema.
    /// </summary>
    [Column("nk_ovrdrft")]
    [Display(Name = "Overdraft Limit")]
    [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal OverdraftLimit { get; set; }
    [NotMapped, System.Obsolete("Use property 'OverdraftLimit' instead.", true)]
    public virtual decimal _nk_ovrdrft { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ChequeReportSuffix in the schema.
    /// </summary>
    [Column("nk_chqrep")]
    [Display(Name = "Cheque Report Suffix")]
    public virtual string ChequeReportSuffix { get; set; }
    [NotMapped, System.Obsolete("Use property 'ChequeReportSuffix' instead.", true)]
    public virtual string _nk_chqrep { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.NextReconcileNumber in the schema.
    /// </summary>
    [Column("nk_lstrecl")]
    [Display(Name = "Next Reconcile No.")]
    [Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal NextReconcileNumber { get; set; }
    /// <summary>
    /// NextReconcileNumber accepts -99999 to 999999. NextChequeNumber, NextPayingInSlip,
    /// ReconcileNumber and StatementLine share this range, and the statement-number counters use
    /// the wider -9999999 to 99999999.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'NextReconcileNumber' instead.", true)]
    public virtual decimal _nk_lstrecl { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.NextStatementNumber in the schema.
    /// </summary>
    [Column("nk_lststno")]
    [Display(Name = "Next Statement No.")]
    [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal NextStatementNumber { get; set; }
    [NotMapped, System.Obsolete("Use property 'NextStatementNumber' instead.", true)]
    public virtual decimal _nk_lststno { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.LastStatementDate in the schema.
    /// </summary>
    [Column("nk_lststdt")]
    [Display(Name = "Last Statement Date")]
    public virtual System.DateTime? LastStatementDate { get; set; }
    /// <summary>
    /// LastStatementDate is nullable and SetDefaultValues does not set it, so a new record has no
    /// last statement date until one is assigned.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'LastStatementDate' instead.", true)]
    public virtual System.DateTime? _nk_lststdt { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.NextChequeNumber in the schema.
    /// </summary>
    [Column("nk_lstchq")]
    [Display(Name = "Next Cheque No.")]
    [Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal NextChequeNumber { get; set; }
    /// <summary>
    /// NextChequeNumber is stored as a decimal rather than an integer. Code that increments it
    /// should keep the result within the Range bounds on the property.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'NextChequeNumber' instead.", true)]
    public virtual decimal _nk_lstchq { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.NextPayingInSlip in the schema.
    /// </summary>
    [Column("nk_lstpslp")]
    [Display(Name = "Next Paying in Slip")]
    [Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal NextPayingInSlip { get; set; }
    [NotMapped, System.Obsolete("Use property 'NextPayingInSlip' instead.", true)]
    public virtual decimal _nk_lstpslp { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.MatchingUserLock in the schema.
    /// </summary>
    [Column("nk_matlock")]
    [Display(Name = "Matching User Lock")]
    public virtual string MatchingUserLock { get; set; }
    /// <summary>
    /// MatchingUserLock and ReconciledUserLock are plain strings with no validation, and both are
    /// defaulted to "". The copy request copies them like any other field unless they are excluded.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'MatchingUserLock' instead.", true)]
    public virtual string _nk_matlock { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ReconciledUserLock in the schema.
    /// </summary>
    [Column("nk_reclock")]
    [Display(Name = "Reconciled User Lock")]
    public virtual string ReconciledUserLock { get; set; }
    [NotMapped, System.Obsolete("Use property 'ReconciledUserLock' instead.", true)]
    public virtual string _nk_reclock { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ReconcileNumber in the schema.
    /// </summary>
    [Column("nk_reclnum")]
    [Display(Name = "Reconcile Number")]
    [Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal ReconcileNumber { get; set; }
    [NotMapped, System.Obsolete("Use property 'ReconcileNumber' instead.", true)]
    public virtual decimal _nk_reclnum { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ReconcileDate in the schema.
    /// </summary>
    [Column("nk_recldte")]
    [Display(Name = "Reconcile Date")]
    public virtual System.DateTime? ReconcileDate { get; set; }
    /// <summary>
    /// ReconcileDate and StatementDate are nullable dates that SetDefaultValues leaves null. A copy
    /// carries null across when the source has no date.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'ReconcileDate' instead.", true)]
    public virtual System.DateTime? _nk_recldte { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.FromStatement in the schema.
    /// </summary>
    [Column("nk_recstfr")]
    [Display(Name = "From Statement")]
    [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal FromStatement { get; set; }
    /// <summary>
    /// FromStatement and ToStatement share the -9999999 to 99999999 range. Neither attribute
    /// relates one to the other, so validation does not require FromStatement to be at most
    /// ToStatement.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'FromStatement' instead.", true)]
    public virtual decimal _nk_recstfr { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ToStatement in the schema.
    /// </summary>
    [Column("nk_recstto")]
    [Display(Name = "To Statement")]
    [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal ToStatement { get; set; }
    [NotMapped, System.Obsolete("Use property 'ToStatement' instead.", true)]
    public virtual decimal _nk_recstto { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.StatementDate in the schema.
    /// </summary>
    [Column("nk_recstdt")]
    [Display(Name = "Statement Date")]
    public virtual System.DateTime? StatementDate { get; set; }
    [NotMapped, System.Obsolete("Use property 'StatementDate' instead.", true)]
    public virtual System.DateTime? _nk_recstdt { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.StatementLine in the schema.
    /// </summary>
    [Column("nk_recstln")]
    [Display(Name = "Statement Line")]
    [Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal StatementLine { get; set; }
    [NotMapped, System.Obsolete("Use property 'StatementLine' instead.", true)]
    public virtual decimal _nk_recstln { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ReconcileCarryForwardBalance in the schema.
    /// </summary>
    [Column("nk_reccfwd")]
    [Display(Name = "Reconcile C/Fwd Bal")]
    [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal ReconcileCarryForwardBalance { get; set; }
    [NotMapped, System.Obsolete("Use property 'ReconcileCarryForwardBalance' instead.", true)]
    public virtual decimal _nk_reccfwd { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Key1Field in the schema.
    /// </summary>
    [Column("nk_key1")]
    [Display(Name = "Key 1 Field")]
    public virtual string Key1Field { get; set; }
    [NotMapped, System.Obsolete("Use property 'Key1Field' instead.", true)]
    public virtual string _nk_key1 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Key2Field in the schema.
    /// </summary>
    [Column("nk_key2")]
    [Display(Name = "Key 2 Field")]
    public virtual string Key2Field { get; set; }
    [NotMapped, System.Obsolete("Use property 'Key2Field' instead.", true)]
    public virtual string _nk_key2 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Key3Field in the schema.
    /// </summary>
    [Column("nk_key3")]
    [Display(Name = "Key 3 Field")]
    public virtual string Key3Field { get; set; }
    [NotMapped, System.Obsolete("Use property 'Key3Field' instead.", true)]
    public virtual string _nk_key3 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Key4Field in the schema.
    /// </summary>
    [Column("nk_key4")]
    [Display(Name = "Key 4 Field")]
    public virtual string Key4Field { get; set; }
    [NotMapped, System.Obsolete("Use property 'Key4Field' instead.", true)]
    public virtual string _nk_key4 { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Memo in the schema.
    /// </summary>
    [Column("sq_memo")]
    [Display(Name = "Memo")]
    public virtual string Memo { get; set; }
    /// <summary>
    /// Memo maps to the sq_memo column rather than one with the nk_ prefix used by the other
    /// properties, so the column attribute must be kept as written.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'Memo' instead.", true)]
    public virtual string _sq_memo { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.BankingSoftwareCode in the schema.
    /// </summary>
    [Column("nk_ecb")]
    [Display(Name = "Banking Software")]
    public virtual string BankingSoftwareCode { get; set; }
    [NotMapped, System.Obsolete("Use property 'BankingSoftwareCode' instead.", true)]
    public virtual string _nk_ecb { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ElectronicCashbookReconciliations in the schema.
    /// </summary>
    [Column("nk_ecbrec")]
    [Display(Name = "ECB Reconciliations")]
    public virtual bool ElectronicCashbookReconciliations { get; set; }
    [NotMapped, System.Obsolete("Use property 'ElectronicCashbookReconciliations' instead.", true)]
    public virtual bool _nk_ecbrec { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ElectronicCashbookPayments in the schema.
    /// </summary>
    [Column("nk_ecbpay")]
    [Display(Name = "ECB Payments")]
    public virtual bool ElectronicCashbookPayments { get; set; }
    [NotMapped, System.Obsolete("Use property 'ElectronicCashbookPayments' instead.", true)]
    public virtual bool _nk_ecbpay { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ElectronicCashbookDataDownloads in the schema.
    /// </summary>
    [Column("nk_ecbdwn")]
    [Display(Name = "ECB Data Downloads")]
    public virtual bool ElectronicCashbookDataDownloads { get; set; }
    /// <summary>
    /// ElectronicCashbookReconciliations, ElectronicCashbookPayments and
    /// ElectronicCashbookDataDownloads are independent bools. Each has its own Fields member and is
    /// copied separately.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'ElectronicCashbookDataDownloads' instead.", true)]
    public virtual bool _nk_ecbdwn { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.AccountNoticeReqd in the schema.
    /// </summary>
    [Column("nk_notice")]
    [Display(Name = "Account Notice Req'd")]
    [Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
    public virtual decimal AccountNoticeReqd { get; set; }
    /// <summary>
    /// AccountNoticeReqd accepts -99 to 999. It is a decimal, so fractional values within that
    /// range pass validation.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'AccountNoticeReqd' instead.", true)]
    public virtual decimal _nk_notice { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.ElectronicCashbookDownloadLock in the schema.
    /// </summary>
    [Column("nk_dwnlck")]
    [Display(Name = "ECB Download Lock")]
    public virtual string ElectronicCashbookDownloadLock { get; set; }
    [NotMapped, System.Obsolete("Use property 'ElectronicCashbookDownloadLock' instead.", true)]
    public virtual string _nk_dwnlck { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Bic in the schema.
    /// </summary>
    [Column("nk_bic")]
    [Display(Name = "BIC")]
    [OperaRegularExpression(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
    public virtual string Bic { get; set; }
    /// <summary>
    /// For Bic, the pattern needs six capital letters, then a capital letter or a digit from 2 to
    /// 9, then a capital letter other than O or any digit. An optional block of three capitals or
    /// digits and trailing spaces may follow. For example, "ABCDEF2G" and "ABCDEF2GXYZ" pass, while
    /// "ABCDEF1G" and "ABCDEF2O" fail.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'Bic' instead.", true)]
    public virtual string _nk_bic { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.Iban in the schema.
    /// </summary>
    [Column("nk_iban")]
    [Display(Name = "IBAN")]
    [OperaRegularExpression(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
    public virtual string Iban { get; set; }
    /// <summary>
    /// For Iban, the pattern needs two capital letters and two digits, then 1 to 30 letters of
    /// either case or digits, with optional trailing spaces. For example, "XX12AB3" passes, while
    /// "xx12AB3" fails because the first two letters are lowercase.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'Iban' instead.", true)]
    public virtual string _nk_iban { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.BankAccountName in the schema.
    /// </summary>
    [Column("nk_bkname")]
    [Display(Name = "Bank Account Name")]
    public virtual string BankAccountName { get; set; }
    [NotMapped, System.Obsolete("Use property 'BankAccountName' instead.", true)]
    public virtual string _nk_bkname { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.BankEmail in the schema.
    /// </summary>
    [Column("nk_email")]
    [Display(Name = "Bank Email")]
    [OperaRegularExpression(@"^(?=.{6,60}$)([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}\s*$", ErrorMessage = "Value of Bank Email (BankEmail) does not match the required text pattern")]
    public virtual string BankEmail { get; set; }
    [NotMapped, System.Obsolete("Use property 'BankEmail' instead.", true)]
    public virtual string _nk_email { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.BankWebSite in the schema.
    /// </summary>
    [Column("nk_wwwpage")]
    [Display(Name = "Bank Web Site")]
    public virtual string BankWebSite { get; set; }
    [NotMapped, System.Obsolete("Use property 'BankWebSite' instead.", true)]
    public virtual string _nk_wwwpage { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.UseForSepaPayments in the schema.
    /// </summary>
    [Column("nk_sepa")]
    [Display(Name = "Use for SEPA Payments")]
    public virtual bool UseForSepaPayments { get; set; }
    /// <summary>
    /// UseForSepaPayments and SepaCountryCode are separate properties with no rule linking them in
    /// this class, so a record can have the flag set while its country code is "".
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'UseForSepaPayments' instead.", true)]
    public virtual bool _nk_sepa { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.PrivateAccount in the schema.
    /// </summary>
    [Column("nk_private")]
    [Display(Name = "Private Account")]
    public virtual bool PrivateAccount { get; set; }
    [NotMapped, System.Obsolete("Use property 'PrivateAccount' instead.", true)]
    public virtual bool _nk_private { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.SepaCountryCode in the schema.
    /// </summary>
    [Column("nk_sepctry")]
    [Display(Name = "SEPA Country Code")]
    public virtual string SepaCountryCode { get; set; }
    [NotMapped, System.Obsolete("Use property 'SepaCountryCode' instead.", true)]
    public virtual string _nk_sepctry { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.RecordCreationDate in the schema.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual System.DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// RecordCreationDate is a non-nullable DateTime marked as required. It has no Fields member,
    /// so Into never copies it, and a copied record keeps its own creation date.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual System.DateTime _datecreated { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.RecordLastModifiedDate in the schema.
    /// </summary>
    [Column("datemodified")]
    [Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual System.DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// RecordLastModifiedDate is also missing from Fields. Updating it when a record changes has to
    /// happen outside the copy request.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual System.DateTime _datemodified { get; set; }
    
    /// <summary>
    /// There is no comment for NominalBank.RecordStatus in the schema.
    /// </summary>
    [Column("state")]
    [Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }
    /// <summary>
    /// RecordStatus is the stored short behind RecordStatusType. It is listed in Fields, so copying
    /// from a record with status 2 makes the target report Deleted unless RecordStatus is excluded.
    /// </summary>
    [NotMapped, System.Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }
    
    /// <summary>
    /// Zero or more CashbookEntries reside in NominalBank.
    /// </summary>
    [Display(Name = "Collection of Entries")]
    public virtual ICollection<CashbookEntry> CashbookEntries { get; set; }
    
    /// <summary>
    /// The related NominalAccount resides within NominalBank.
    /// </summary>
    [Display(Name = "Accounts (NL)")]
    public virtual NominalAccount NominalAccountsNl { get; set; }
    
    /// <summary>
    /// The related SystemExchangeRate resides within NominalBank.
    /// </summary>
    [Display(Name = "Exchange Rate")]
    public virtual SystemExchangeRate SystemExchangeRate { get; set; }

    /// <summary>
    /// NotMapped keeps this enum view out of the table, and Computed marks it as derived from
    /// RecordStatus alone, so changes go through the stored short.
    /// </summary>
    [NotMapped, ComputedAttribute()]
    public RecordStatusTypes RecordStatusType
    {
      // The getter reads RecordStatus each time and does not cache anything. For example, 1 gives
      // Active, 3 gives Transaction, and 0 (the state of a bare new instance) or any other value
      // gives UnknownType.
      get
      {
        // These local constants must match the literals in the setter and in SetDefaultValues.
        // Changing one of them without the others breaks the round trip.
        const short ActiveRecordStatusState = 1;
        const short DeletedRecordStatusState = 2;
        const short TransactionRecordStatusState = 3;
        if (RecordStatus == ActiveRecordStatusState)
          return RecordStatusTypes.Active;
        else if (RecordStatus == DeletedRecordStatusState)
          return RecordStatusTypes.Deleted;
        else if (RecordStatus == TransactionRecordStatusState)
          return RecordStatusTypes.Transaction;
        else
          return RecordStatusTypes.UnknownType;
      }
      // Only Active and Deleted are written. Assigning Transaction or UnknownType falls through
      // the switch and leaves RecordStatus unchanged, so a status of 3 can be read here but not
      // set through this property.
      set 
      {
        // Example: setting Deleted stores 2, and the getter then returns Deleted. Setting
        // Transaction on a record holding 1 leaves it at 1, so the getter still returns Active.
        switch (value)
        {
        case RecordStatusTypes.Active:
          RecordStatus = 1;
          break;
        case RecordStatusTypes.Deleted:
          RecordStatus = 2;
          break;
        }
      }
    }
    
    /// <summary>
    /// Provides information for 'merging' a 'template' partial entity 
    /// into another populated entity.
    /// </summary>    
    public class NominalBankCopyRecordRequest
    {
      /// <summary>
      /// An empty IncludedFields means no restriction, so Into copies every field that is not
      /// excluded.
      /// </summary>
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();
      /// <summary>
      /// ExcludedFields is checked before IncludedFields in every test, so a field in both lists is
      /// not copied.
      /// </summary>
      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
      /// <summary>
      /// ParentEntity is the source whose values are read. It is set once by the constructor and is
      /// not null-checked, so a null source fails on the first field Into copies.
      /// </summary>
      private NominalBank ParentEntity { get; set; }
      private NominalBank TemplateSalesAccount { get; set; }
      
      public NominalBankCopyRecordRequest(NominalBank entity)
      {
        ParentEntity = entity;
      }
      
      /// <summary>
      /// Replaces the previous inclusion list instead of adding to it. For example, calling
      /// WithFields(Description, Iban, Bic) stores [Iban, Bic, Description], and a second call
      /// discards that list. The required first argument means the list is never empty after a
      /// call, so copying is then limited to the named fields.
      /// </summary>
      public NominalBankCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        IncludedFields = fields.ToList();
        IncludedFields.Add(field);
        return this;
      }
      
      /// <summary>
      /// Replaces the previous exclusion list in the same way, with the first argument added at the
      /// end. Chained after WithFields, it can only narrow the copy:
      /// WithFields(Iban).ExceptFields(Iban) copies nothing at all.
      /// </summary>
      public NominalBankCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
      {
        ExcludedFields = fields.ToList();
        ExcludedFields.Add(field);
        return this;
      }
      
      /// <summary>
      /// For each Fields member, the field is copied when it is not excluded and either no
      /// inclusion list was given or the field is on it. Only the target is written; the source is
      /// only read. A null target throws at the first field that passes the filter. RecordId, both
      /// timestamps, ParentContext and the navigation properties are never touched.
      /// </summary>
      public void Into(NominalBank template)
      {
        // The checks follow the alphabetical order of the Fields enum, one for each member. A new
        // mapped property needs both a Fields member and a matching check here, or it will never
        // be copied.
        if ((ExcludedFields.Contains(Fields.AccountNo) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountNo)))
          template.AccountNo = ParentEntity.AccountNo;
        if ((ExcludedFields.Contains(Fields.AccountNoticeReqd) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountNoticeReqd)))
          template.AccountNoticeReqd = ParentEntity.AccountNoticeReqd;
        if ((ExcludedFields.Contains(Fields.AddressLine1) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
          template.AddressLine1 = ParentEntity.AddressLine1;
        if ((ExcludedFields.Contains(Fields.AddressLine2) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
          template.AddressLine2 = ParentEntity.AddressLine2;
        if ((ExcludedFields.Contains(Fields.AddressLine3) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
          template.AddressLine3 = ParentEntity.AddressLine3;
        if ((ExcludedFields.Contains(Fields.AddressLine4) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
          template.AddressLine4 = ParentEntity.AddressLine4;
        // BankAccountCode is copied by default along with everything else. Without
        // ExceptFields(Fields.BankAccountCode), the target ends up with the same account code as
        // the source.
        if ((ExcludedFields.Contains(Fields.BankAccountCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
          template.BankAccountCode = ParentEntity.BankAccountCode;
        if ((ExcludedFields.Contains(Fields.BankAccountName) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountName)))
          template.BankAccountName = ParentEntity.BankAccountName;
        if ((ExcludedFields.Contains(Fields.BankEmail) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankEmail)))
          template.BankEmail = ParentEntity.BankEmail;
        if ((ExcludedFields.Contains(Fields.BankingSoftwareCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankingSoftwareCode)))
          template.BankingSoftwareCode = ParentEntity.BankingSoftwareCode;
        if ((ExcludedFields.Contains(Fields.BankWebSite) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankWebSite)))
          template.BankWebSite = ParentEntity.BankWebSite;
        if ((ExcludedFields.Contains(Fields.Bic) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Bic)))
          template.Bic = ParentEntity.Bic;
        if ((ExcludedFields.Contains(Fields.ChequeReportSuffix) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChequeReportSuffix)))
          template.ChequeReportSuffix = ParentEntity.ChequeReportSuffix;
        if ((ExcludedFields.Contains(Fields.Contact) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact)))
          template.Contact = ParentEntity.Contact;
        if ((ExcludedFields.Contains(Fields.CostCentreCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
          template.CostCentreCode = ParentEntity.CostCentreCode;
        if ((ExcludedFields.Contains(Fields.CurrencyCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
          template.CurrencyCode = ParentEntity.CurrencyCode;
        // Balances and counters such as CurrentBalance, NextChequeNumber and ReconciledBalance are
        // copied like descriptive fields. A template-style copy usually needs them excluded or the
        // inclusion list narrowed.
        if ((ExcludedFields.Contains(Fields.CurrentBalance) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentBalance)))
          template.CurrentBalance = ParentEntity.CurrentBalance;
        if ((ExcludedFields.Contains(Fields.Description) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
          template.Description = ParentEntity.Description;
        if ((ExcludedFields.Contains(Fields.ElectronicCashbookDataDownloads) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectronicCashbookDataDownloads)))
          template.ElectronicCashbookDataDownloads = ParentEntity.ElectronicCashbookDataDownloads;
        if ((ExcludedFields.Contains(Fields.ElectronicCashbookDownloadLock) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectronicCashbookDownloadLock)))
          template.ElectronicCashbookDownloadLock = ParentEntity.ElectronicCashbookDownloadLock;
        if ((ExcludedFields.Contains(Fields.ElectronicCashbookPayments) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectronicCashbookPayments)))
          template.ElectronicCashbookPayments = ParentEntity.ElectronicCashbookPayments;
        if ((ExcludedFields.Contains(Fields.ElectronicCashbookReconciliations) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ElectronicCashbookReconciliations)))
          template.ElectronicCashbookReconciliations = ParentEntity.ElectronicCashbookReconciliations;
        if ((ExcludedFields.Contains(Fields.Facsimile) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Facsimile)))
          template.Facsimile = ParentEntity.Facsimile;
        if ((ExcludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces)))
          template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
        if ((ExcludedFields.Contains(Fields.FromStatement) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FromStatement)))
          template.FromStatement = ParentEntity.FromStatement;
        if ((ExcludedFields.Contains(Fields.Iban) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Iban)))
          template.Iban = ParentEntity.Iban;
        if ((ExcludedFields.Contains(Fields.Key1Field) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field)))
          template.Key1Field = ParentEntity.Key1Field;
        if ((ExcludedFields.Contains(Fields.Key2Field) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field)))
          template.Key2Field = ParentEntity.Key2Field;
        if ((ExcludedFields.Contains(Fields.Key3Field) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field)))
          template.Key3Field = ParentEntity.Key3Field;
        if ((ExcludedFields.Contains(Fields.Key4Field) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field)))
          template.Key4Field = ParentEntity.Key4Field;
        if ((ExcludedFields.Contains(Fields.LastStatementDate) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastStatementDate)))
          template.LastStatementDate = ParentEntity.LastStatementDate;
        if ((ExcludedFields.Contains(Fields.MatchingUserLock) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatchingUserLock)))
          template.MatchingUserLock = ParentEntity.MatchingUserLock;
        if ((ExcludedFields.Contains(Fields.Memo) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
          template.Memo = ParentEntity.Memo;
        if ((ExcludedFields.Contains(Fields.NextChequeNumber) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextChequeNumber)))
          template.NextChequeNumber = ParentEntity.NextChequeNumber;
        if ((ExcludedFields.Contains(Fields.NextPayingInSlip) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextPayingInSlip)))
          template.NextPayingInSlip = ParentEntity.NextPayingInSlip;
        if ((ExcludedFields.Contains(Fields.NextReconcileNumber) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextReconcileNumber)))
          template.NextReconcileNumber = ParentEntity.NextReconcileNumber;
        if ((ExcludedFields.Contains(Fields.NextStatementNumber) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextStatementNumber)))
          template.NextStatementNumber = ParentEntity.NextStatementNumber;
        if ((ExcludedFields.Contains(Fields.OverdraftLimit) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverdraftLimit)))
          template.OverdraftLimit = ParentEntity.OverdraftLimit;
        if ((ExcludedFields.Contains(Fields.PettyCash) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PettyCash)))
          template.PettyCash = ParentEntity.PettyCash;
        if ((ExcludedFields.Contains(Fields.PostCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
          template.PostCode = ParentEntity.PostCode;
        if ((ExcludedFields.Contains(Fields.PrivateAccount) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrivateAccount)))
          template.PrivateAccount = ParentEntity.PrivateAccount;
        if ((ExcludedFields.Contains(Fields.ReconcileCarryForwardBalance) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcileCarryForwardBalance)))
          template.ReconcileCarryForwardBalance = ParentEntity.ReconcileCarryForwardBalance;
        if ((ExcludedFields.Contains(Fields.ReconcileDate) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcileDate)))
          template.ReconcileDate = ParentEntity.ReconcileDate;
        if ((ExcludedFields.Contains(Fields.ReconciledBalance) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconciledBalance)))
          template.ReconciledBalance = ParentEntity.ReconciledBalance;
        if ((ExcludedFields.Contains(Fields.ReconciledUserLock) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconciledUserLock)))
          template.ReconciledUserLock = ParentEntity.ReconciledUserLock;
        if ((ExcludedFields.Contains(Fields.ReconcileNumber) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReconcileNumber)))
          template.ReconcileNumber = ParentEntity.ReconcileNumber;
        // Copying RecordStatus can move a target to Deleted or Transaction when the source holds 2
        // or 3.
        if ((ExcludedFields.Contains(Fields.RecordStatus) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
          template.RecordStatus = ParentEntity.RecordStatus;
        if ((ExcludedFields.Contains(Fields.SepaCountryCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaCountryCode)))
          template.SepaCountryCode = ParentEntity.SepaCountryCode;
        if ((ExcludedFields.Contains(Fields.SortCode) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortCode)))
          template.SortCode = ParentEntity.SortCode;
        if ((ExcludedFields.Contains(Fields.StatementDate) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatementDate)))
          template.StatementDate = ParentEntity.StatementDate;
        if ((ExcludedFields.Contains(Fields.StatementLine) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatementLine)))
          template.StatementLine = ParentEntity.StatementLine;
        if ((ExcludedFields.Contains(Fields.Telephone) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Telephone)))
          template.Telephone = ParentEntity.Telephone;
        if ((ExcludedFields.Contains(Fields.Title) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Title)))
          template.Title = ParentEntity.Title;
        if ((ExcludedFields.Contains(Fields.ToStatement) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToStatement)))
          template.ToStatement = ParentEntity.ToStatement;
        if ((ExcludedFields.Contains(Fields.UseForSepaPayments) == false)  && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseForSepaPayments)))
          template.UseForSepaPayments = ParentEntity.UseForSepaPayments;
      }
      
      /// <summary>
      /// Builds a fresh target and fills it through Into, so the same inclusion and exclusion rules
      /// apply as for an existing target.
      /// </summary>
      public NominalBank AsNominalBank()
      {
        // With a context, the new entity comes from the context's GetNewNominalBank. The explicit
        // cast throws InvalidCastException if ParentContext is not a CompanyDatabase. Without a
        // context, the bare constructor leaves unfiltered strings null, RecordId unset and
        // ParentContext null.
        var template = ParentEntity.ParentContext != null ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewNominalBank(false, true) : new NominalBank();
        // Into runs after construction, so any value the factory set for a field in the copy
        // selection is replaced by the source's value.
        Into(template);
        return template;
      }
    }
    
    /// <summary>
    /// Identifies the "mergeable" fields of an NominalBank entity.
    /// </summary>
    public enum Fields : int
    {
      /// <summary>
      /// There are 55 members, numbered 0 to 54 in alphabetical order, each matching one check in
      /// Into. The explicit values mean that code storing them as integers depends on the numbering
      /// staying fixed.
      /// </summary>
      AccountNo = 0,
      AccountNoticeReqd = 1,
      AddressLine1 = 2,
      AddressLine2 = 3,
      AddressLine3 = 4,
      AddressLine4 = 5,
      BankAccountCode = 6,
      BankAccountName = 7,
      BankEmail = 8,
      BankingSoftwareCode = 9,
      BankWebSite = 10,
      Bic = 11,
      ChequeReportSuffix = 12,
      Contact = 13,
      CostCentreCode = 14,
      CurrencyCode = 15,
      CurrentBalance = 16,
      Description = 17,
      ElectronicCashbookDataDownloads = 18,
      ElectronicCashbookDownloadLock = 19,
      ElectronicCashbookPayments = 20,
      ElectronicCashbookReconciliations = 21,
      Facsimile = 22,
      ForeignCurrencyDecimalPlaces = 23,
      FromStatement = 24,
      Iban = 25,
      Key1Field = 26,
      Key2Field = 27,
      Key3Field = 28,
      Key4Field = 29,
      LastStatementDate = 30,
      MatchingUserLock = 31,
      Memo = 32,
      NextChequeNumber = 33,
      NextPayingInSlip = 34,
      NextReconcileNumber = 35,
      NextStatementNumber = 36,
      OverdraftLimit = 37,
      PettyCash = 38,
      PostCode = 39,
      PrivateAccount = 40,
      ReconcileCarryForwardBalance = 41,
      ReconcileDate = 42,
      ReconciledBalance = 43,
      ReconciledUserLock = 44,
      ReconcileNumber = 45,
      RecordStatus = 46,
      SepaCountryCode = 47,
      SortCode = 48,
      StatementDate = 49,
      StatementLine = 50,
      Telephone = 51,
      Title = 52,
      ToStatement = 53,
      /// <summary>
      /// UseForSepaPayments is the last member. A new field needs its own value here, and
      /// reordering or renumbering existing members changes what any stored integer refers to.
      /// </summary>
      UseForSepaPayments = 54,
    }
  }
}
